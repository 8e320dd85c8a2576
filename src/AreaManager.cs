/*
 * Keeps one Area active at a time, finds the Area owning a portal by walking up its parents, and
 * derives the flat movement axes.
 */
using UnityEngine;

public class AreaManager : MonoBehaviour {
    public static Area currentArea;

    public static Vector3 movementForward = Vector3.forward;
    public static Vector3 movementRight = Vector3.right;

    public static void SetCurrentArea(Area newCurrentArea) {
        foreach (var area in FindObjectsOfType<Area>()) {
            // Deactivates every other loaded area; a null argument deactivates them all.
            area.gameObject.SetActive(area == newCurrentArea);
        }

        currentArea = newCurrentArea;
        if (currentArea != null) {
            currentArea.gameObject.SetActive(true);
            CalculateMovementVectors();
        }
    }

    public static Area GetAreaByPortal(Portal portal) {
        Transform transform = portal.transform;
        while (transform != null) {
            Area area = transform.GetComponent<Area>();
            if (area != null) {
                return area;
            }

            transform = transform.parent;
        }

        return null;
    }

    static void CalculateMovementVectors() {
        float angle = currentArea.initialCameraRotation.eulerAngles.y;
        angle = 135f;

        angle *= Mathf.Deg2Rad;
        // With the 135 degrees set above, right is about (-0.71, 0, 0.71) and forward, which is
        // right turned by 90 degrees, is about (-0.71, 0, -0.71).
        movementRight = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle));
        movementForward = new Vector3(-movementRight.z, 0, movementRight.x);
    }
}
