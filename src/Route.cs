/*
 * While enabled, shows arrows only on its listed portals; disabling hides every portal arrow.
 * FindObjectsOfTypeAll also reaches inactive portals.
 */
using UnityEngine;

public class Route : MonoBehaviour {
    public Portal[] activePortals;

    void OnEnable() {
        SetExclusivelyActivePortals(activePortals);
    }

    void OnDisable() {
        SetExclusivelyActivePortals(new Portal[0]);
    }

    public static void SetExclusivelyActivePortals(params Portal[] portals) {
        var allPortals = Resources.FindObjectsOfTypeAll<Portal>();
        foreach (var portal in allPortals) {
            portal.SetArrowVisibility(System.Array.IndexOf(portals, portal) != -1);
        }
    }
}
