/*
 * Static holder for the player transform and camera tilt factor.
 */
using UnityEngine;

public class CameraSetup : MonoBehaviour {
    public static CameraSetup instance;

    public Transform player;
    public float tiltFactor = 0.2f;

    void Awake() {
        instance = this;
    }
}
