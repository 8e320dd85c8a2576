/*
 * Static holder for crowd walking speed; GetSpeed adds a random offset, giving 2 to 8 with the
 * defaults.
 */
using UnityEngine;

public class CrowdSetup : MonoBehaviour {
    public static CrowdSetup instance;

    public float speed = 3f;
    public float minRangeSpeed = -1f;
    public float maxRangeSpeed = 5f;

    public float GetSpeed() {
        return speed + Random.Range(this.minRangeSpeed, this.maxRangeSpeed);
    }

    void Awake() {
        instance = this;
    }
}
