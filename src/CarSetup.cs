/*
 * Static holder for car speed and size settings, assigned on Awake.
 */
using UnityEngine;

public class CarSetup : MonoBehaviour {
    public static CarSetup instance;

    public float speed = 2f;
    public float carWidth = 2f;
    public float carLength = 4f;

    void Awake() {
        instance = this;
    }
}
