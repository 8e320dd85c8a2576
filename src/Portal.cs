/*
 * Links two portal colliders as a pair. It teleports the Player-tagged object to the partner's
 * exit point and switches the current area to the one containing the partner. It can also show an
 * arrow at its exit point.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider), typeof(Rigidbody))]
public class Portal : MonoBehaviour {
    public Portal teletarget;

    GameObject arrow;
    Vector3 cachedOutPoint;

    void Awake() {
        if (teletarget != null) {
            // Makes the link two-way, so only one side of a pair needs teletarget set.
            teletarget.teletarget = this;
        }

        cachedOutPoint = GetOutPoint();
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player") && teletarget != null) {
            other.transform.position = teletarget.cachedOutPoint;
            AreaManager.SetCurrentArea(AreaManager.GetAreaByPortal(teletarget));
        }
    }

    void OnDrawGizmos() {
        Gizmos.color = new Color32(40, 180, 255, 127);
        var bounds = collider.bounds;
        Gizmos.DrawCube(bounds.center, bounds.size);

        Gizmos.color = new Color32(200, 255, 0, 127);
        Gizmos.DrawSphere(GetOutPoint(), bounds.extents.x * 0.5f);

        if (teletarget != null) {
            Gizmos.color = Color.white;
            Gizmos.DrawLine(bounds.center, teletarget.collider.bounds.center);
        }
    }

    public Vector3 GetOutPoint() {
        // The exit lies ahead of the portal along its forward axis by the smaller of the
        // collider's x and z sizes, so a 2 by 4 collider puts it 2 units out.
        float z = Mathf.Min(collider.bounds.size.z, collider.bounds.size.x);
        return transform.position + transform.forward * z;
    }

    public void SetArrowVisibility(bool visible) {
        if (visible == (arrow != null)) {
            return;
        }

        if (visible) {
            Vector3 position = cachedOutPoint != Vector3.zero ? cachedOutPoint : GetOutPoint();
            arrow = Instantiate(PortalSetup.GetInstance().arrowPrefab, position, transform.rotation) as GameObject;
            arrow.transform.parent = transform;
        } else {
            DestroyImmediate(arrow);
        }
    }
}
