/*
 * Spawns cars from one point at a randomized interval. While its child traffic light blocks cars,
 * each new car gets a stop position, forming a queue behind the light. Spawning pauses once the
 * queue tail is within 15 units of the spawn point. When cars may go again, every queued car is
 * released and the queue is emptied.
 */
using UnityEngine;

public class CarStream : MonoBehaviour {
    public GameObject carPrefabs;
    public float time = 5f;
    public float randomTime = 1f;
    public Color color = new Color(1, 1, 1, 0.8f);

    Transform cachedTransform;
    TrafficLight trafficLight;
    /// <summary>
    /// Cars queued since the light last blocked, with a capacity of 20.
    /// </summary>
    Car[] queuedCars = new Car[20];
    bool trafficStatus;
    int queuedCount = 0;
    float timer = 0;

    void Awake() {
        cachedTransform = transform;
        trafficLight = GetComponentInChildren<TrafficLight>();
    }

    void Update() {
        trafficStatus = trafficLight != null ? trafficLight.CanGoCar() : true;
        if (trafficStatus || (!trafficStatus && (queuedCount == 0 || (queuedCount > 0 && Vector3.Distance(cachedTransform.position, queuedCars[queuedCount - 1].stopPosition) > 15f)))) {
            timer -= Time.deltaTime;
            if (timer <= 0f) {
                // With time 5 and randomTime 1, the next car comes 5 to 6 seconds later.
                timer = time + Random.Range(0f, randomTime);
                GameObject carInst = Instantiate(carPrefabs, cachedTransform.position, cachedTransform.rotation) as GameObject;
                carInst.transform.parent = cachedTransform;
                queuedCars[queuedCount] = carInst.GetComponent<Car>();
                if (!trafficStatus) {
                    if (queuedCount == 0) {
                        queuedCars[queuedCount].stopPosition = trafficLight.transform.position;
                    } else {
                        // Each later car stops 13 units further back along the stream's forward
                        // direction than the one before it.
                        queuedCars[queuedCount].stopPosition = queuedCars[queuedCount - 1].stopPosition - cachedTransform.forward * 13f;
                    }
                }

                queuedCars[queuedCount].trafficLight = !trafficStatus;
                queuedCount++;
            }
        }

        if (trafficStatus) {
            if (queuedCount > 0) {
                for (int i = 0; i < queuedCount; i++) {
                    queuedCars[i].trafficLight = false;
                }
            }

            queuedCount = 0;
        }
    }

    void OnDrawGizmos() {
        Gizmos.color = color;
        Gizmos.DrawCube(transform.position + transform.forward * 25f, transform.forward * 70f + transform.right * 4f + transform.up * 10f);
    }
}
