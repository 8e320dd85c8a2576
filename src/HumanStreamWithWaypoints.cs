/*
 * Fills a looping waypoint path with men and women. Each agent heads to a jittered point near its
 * next waypoint, and finished walkers are recycled to the start. One waypoint can be gated by a
 * traffic light. While RedEnemy is active, a timer lets random walkers lose their aura, up to a
 * share of the crowd. All arrays are indexed by walker number.
 */
using UnityEngine;

public class HumanStreamWithWaypoints : MonoBehaviour {
    public GameObject humanPrefabs;
    public GameObject womanPrefabs;
    public int numberHuman = 15;
    public Waypoint[] waypoints;
    public float maxDistance = 15f;
    public float streamWidth = 5f;
    public TrafficLight trafficLight;
    public int trafficLightWaypoint;

    Transform cachedTransform;
    Transform[] humans;
    Vector3[] targetWaypoint;
    Transform[] waypointsTransform;
    int[] currentWaypoint;
    NavMeshAgent[] agent;
    AuraTinter[] cachedAuraTinter;

    int maxNumberRed;
    int numberRed;
    float timer = 1f;
    int[] gender;

    void Awake() {
        cachedTransform = transform;
        humans = new Transform[numberHuman];
        currentWaypoint = new int[numberHuman];
        agent = new NavMeshAgent[numberHuman];
        targetWaypoint = new Vector3[numberHuman];
        gender = new int[numberHuman];
        cachedAuraTinter = new AuraTinter[numberHuman];
        waypointsTransform = new Transform[waypoints.Length];

        for (int i = 0; i < waypoints.Length; i++) {
            waypointsTransform[i] = waypoints[i].transform;
        }

        int startWaypoint = 0;
        GameObject human;
        for (int i = 0; i < numberHuman; i++) {
            // Roughly one walker in three is a woman, since Range(0, 3) returns 0, 1 or 2.
            gender[i] = Random.Range(0, 3) == 0 ? 0 : 1;

            // Each walker starts somewhere along one segment, between its start waypoint and the
            // next, facing along that segment.
            human = Instantiate(
                gender[i] != 1 ? womanPrefabs : humanPrefabs,
                waypointsTransform[startWaypoint].position +
                waypointsTransform[startWaypoint].right * Random.Range(-streamWidth / 2f, streamWidth / 2f) +
                waypointsTransform[startWaypoint].forward *
                Random.Range(0, Vector3.Distance(waypointsTransform[startWaypoint].position, waypointsTransform[startWaypoint + 1].position)),
                Quaternion.LookRotation(waypointsTransform[startWaypoint + 1].position - waypointsTransform[startWaypoint].position)
            ) as GameObject;

            humans[i] = human.transform;
            humans[i].parent = cachedTransform;
            agent[i] = human.GetComponent<NavMeshAgent>();
            cachedAuraTinter[i] = human.GetComponentInChildren<AuraTinter>();

            currentWaypoint[i] = startWaypoint + 1;
            targetWaypoint[i] = waypointsTransform[currentWaypoint[i]].position +
                                waypointsTransform[currentWaypoint[i]].right * Random.Range(-streamWidth / 2f, streamWidth / 2f) +
                                waypointsTransform[currentWaypoint[i]].forward *
                                Random.Range(-streamWidth / 2f, streamWidth / 2f);
            agent[i].SetDestination(targetWaypoint[i]);
            // Walkers are spread round-robin over segments, and the start index wraps before the
            // last waypoint because a segment needs a following point. With 4 waypoints the starts
            // go 0, 1, 2, 0, 1 and so on.
            startWaypoint++;

            if (startWaypoint + 1 >= waypoints.Length) {
                startWaypoint = 0;
            }
        }
    }

    void Start() {
        timer = RedEnemy.instance.timeSpawn;
        // With 15 walkers and percent 0.2, the cap is 3 red walkers.
        maxNumberRed = Mathf.RoundToInt(numberHuman * RedEnemy.instance.percent);
        for (int i = 0; i < numberHuman; i++) {
            agent[i].speed = CrowdSetup.instance.GetSpeed();
        }
    }

    void Update() {
        if (RedEnemy.instance.red) {
            timer -= Time.deltaTime;
        }

        bool trafficStatus = (trafficLight != null) ? trafficLight.CanGoHuman() : true;
        for (int i = 0; i < numberHuman; i++) {
            // A walker counts as arrived within its stopping distance plus 4 units.
            if (Vector3.Distance(humans[i].position, targetWaypoint[i]) < agent[i].stoppingDistance + 4f) {
                // A red light holds only walkers whose current target is the waypoint right before
                // trafficLightWaypoint; all others keep advancing.
                if (trafficStatus || (!trafficStatus && currentWaypoint[i] != trafficLightWaypoint - 1)) {
                    // After the last waypoint, the walker is teleported to the first one and aims
                    // at waypoint 1, so the path loops.
                    if (currentWaypoint[i] + 1 == waypoints.Length) {
                        currentWaypoint[i] = 1;
                        humans[i].position = waypointsTransform[0].position +
                                             waypointsTransform[0].right *
                                             Random.Range(-streamWidth / 2f, streamWidth / 2f);
                    } else {
                        currentWaypoint[i]++;
                    }

                    targetWaypoint[i] = waypointsTransform[currentWaypoint[i]].position +
                                        waypointsTransform[currentWaypoint[i]].right *
                                        Random.Range(-streamWidth / 2f, streamWidth / 2f) +
                                        waypointsTransform[currentWaypoint[i]].forward *
                                        Random.Range(-streamWidth / 2f, streamWidth / 2f);
                    agent[i].SetDestination(targetWaypoint[i]);
                }
            }

            agent[i].SetDestination(targetWaypoint[i]);
            if (RedEnemy.instance.red) {
                // The shared timer gates attempts. Once it reaches zero, each walker gets a 1 in 6
                // chance that frame, because Range(0, 6) returns 0 to 5. Walkers already at power
                // 0 are skipped.
                if (timer <= 0 && Random.Range(0, 6) == 1 && numberRed < maxNumberRed && cachedAuraTinter[i].power != 0f) {
                    cachedAuraTinter[i].power = 0f;
                    numberRed++;
                }
            } else {
                // While RedEnemy is off, the count, the auras and the timer reset every frame.
                numberRed = 0;
                cachedAuraTinter[i].power = 0.5f;
                timer = RedEnemy.instance.timeSpawn;
            }
        }

        // Refilled after the loop, so conversions happen only in the one frame the timer ran out.
        if (timer <= 0f) {
            timer = RedEnemy.instance.timeSpawn;
        }
    }
}
