using UnityEngine;

public class CarStream : MonoBehaviour {
    public GameObject carPrefabs;
    public float time = 5f;
    public float randomTime = 1f;
    public Color color = new Color(1, 1, 1, 0.8f);

    Transform cachedTransform;
    TrafficLight trafficLight;
    Car[] car = new Car[20];
    bool trafficStatus;
    int c = 0;
    float timer = 0;

    void Awake() {
        cachedTransform = transform;
        trafficLight = GetComponentInChildren<TrafficLight>();
    }

    void Update() {
        trafficStatus = trafficLight != null ? trafficLight.CanGoCar() : true;
        if (trafficStatus || (!trafficStatus && (c == 0 || (c > 0 && Vector3.Distance(cachedTransform.position, car[c - 1].stopPosition) > 15f)))) {
            timer -= Time.deltaTime;
            if (timer <= 0f) {
                timer = time + Random.Range(0f, randomTime);
                GameObject carInst = Instantiate(carPrefabs, cachedTransform.position, cachedTransform.rotation) as GameObject;
                carInst.transform.parent = cachedTransform;
                car[c] = carInst.GetComponent<Car>();
                if (!trafficStatus) {
                    if (c == 0) {
                        car[c].stopPosition = trafficLight.transform.position;
                    } else {
                        car[c].stopPosition = car[c - 1].stopPosition - cachedTransform.forward * 13f;
                    }
                }

                car[c].trafficLight = !trafficStatus;
                c++;
            }
        }

        if (trafficStatus) {
            if (c > 0) {
                for (int i = 0; i < c; i++) {
                    car[i].trafficLight = false;
                }
            }

            c = 0;
        }
    }

    void OnDrawGizmos() {
        Gizmos.color = color;
        Gizmos.DrawCube(transform.position + transform.forward * 25f, transform.forward * 70f + transform.right * 4f + transform.up * 10f);
    }
}
