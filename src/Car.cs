/*
 * Moves a car forward at the shared car speed until its timer despawns it. While flagged for a red
 * light it halts near its stop position. It ends the game when it touches something while moving.
 */
using UnityEngine;

public class Car : MonoBehaviour {
    public bool trafficLight = false;
    public Vector3 stopPosition;
    public string text = "You've been hit by a car";
    public Texture2D texture;

    Transform cachedTransform;
    Vector3 prevPosition;
    float velocity;
    float timer = 6f;

    public Vector3 GetPosition() {
        return cachedTransform.position;
    }

    // Use this for initialization
    void Awake() {
        cachedTransform = transform;
        prevPosition = cachedTransform.position;
    }

    // Update is called once per frame
    void Update() {
        // Distance moved last frame, used as the speed test in OnTriggerEnter, so a stopped car
        // does not end the game.
        this.velocity = (prevPosition - cachedTransform.position).magnitude;
        prevPosition = cachedTransform.position;

        // Moves unless flagged and within 5 units of stopPosition; the despawn timer runs only
        // while the car moves.
        if (!trafficLight || (trafficLight && Vector3.Distance(stopPosition, cachedTransform.position) > 5f)) {
            cachedTransform.position += cachedTransform.forward * Time.deltaTime * CarSetup.instance.speed;
            timer -= Time.deltaTime;
            if (timer <= 0f) {
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (this.velocity >= 0.1f) {
            SfxEvents.CarBeeps(cachedTransform, 2f);
            ShowImage.instance.Show(this.texture, this.text);
            GameLogic.instance.GameOver();
        }
    }
}
