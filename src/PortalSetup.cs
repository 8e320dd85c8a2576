/*
 * Provides the arrow prefab through a lazily found scene instance, cached in a static field after
 * the first lookup.
 */
using UnityEngine;

public class PortalSetup : MonoBehaviour {
    public GameObject arrowPrefab;

    private static PortalSetup instance;

    public static PortalSetup GetInstance() {
        if (instance == null) {
            instance = FindObjectOfType<PortalSetup>();
        }

        if (instance == null) {
            instance = new PortalSetup();
        }

        return instance;
    }
}
