/*
 * Represents one playable area. It takes its child camera and spawns a rain effect sized to the
 * union of its child mesh bounds. It registers itself as current if the player starts inside those
 * bounds. Each frame the camera turns partly toward the player by the shared tilt factor.
 * AreaManager keeps one area active and reads the camera's starting rotation.
 */
using UnityEngine;

public class Area : MonoBehaviour {
    [System.NonSerialized] public Camera cachedCamera;
    [System.NonSerialized] public Quaternion initialCameraRotation;
    [System.NonSerialized] public Vector3 initialCameraDirection;

    void Awake() {
        cachedCamera = GetComponentInChildren<Camera>();
        // Captured before any tilting, so Update always blends from the original view and not from
        // last frame's.
        initialCameraRotation = cachedCamera.transform.rotation;
        initialCameraDirection = cachedCamera.transform.forward;
    }

    void Start() {
        GameObject rainPrefab = Resources.Load<GameObject>("Rain");
        if (rainPrefab != null) {
            Bounds bounds = CalculateBounds();
            GameObject rain = Instantiate(rainPrefab) as GameObject;
            rain.transform.parent = transform;
            // Placed on the top face of the bounds, with the bounds' x and z sizes going into the
            // rain's local x and y scale.
            rain.transform.position = bounds.center + new Vector3(0, bounds.extents.y, 0);
            rain.transform.localScale = new Vector3(bounds.size.x, bounds.size.z, 1);
        }

        if (HasPlayer()) {
            AreaManager.SetCurrentArea(this);
        }
    }

    void Update() {
        if (CameraSetup.instance.player == null) {
            return;
        }

        Transform cameraTransform = cachedCamera.transform;
        Vector3 relative = CameraSetup.instance.player.transform.position - cameraTransform.position;
        // With tiltFactor 0.2 the view is 80% original direction and 20% toward the player.
        cameraTransform.forward = Vector3.Lerp(initialCameraDirection, relative.normalized, CameraSetup.instance.tiltFactor);
    }

    void OnDrawGizmos() {
        Bounds bounds = CalculateBounds();
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireCube(bounds.center, bounds.size);
    }

    /// <summary>
    /// Returns an empty bounds at the origin when there are no child mesh renderers; otherwise
    /// returns the union of all of them.
    /// </summary>
    Bounds CalculateBounds() {
        Bounds bounds = new Bounds();

        var meshRenderers = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshRenderers.Length; ++i) {
            if (i == 0) {
                bounds = meshRenderers[i].bounds;
            } else {
                bounds.Encapsulate(meshRenderers[i].bounds);
            }
        }

        return bounds;
    }

    public bool HasPlayer() {
        return CalculateBounds().Contains(CameraSetup.instance.player.transform.position);
    }
}
