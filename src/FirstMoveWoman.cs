/*
 * Sends its NavMeshAgent to the start waypoint on Start and stops the agent once that waypoint's
 * pause time has elapsed.
 */
using UnityEngine;

public class FirstMoveWoman : MonoBehaviour {
    public Waypoint startWaypoint;

    NavMeshAgent cachedAgent;
    float timer;

    void Awake() {
        cachedAgent = GetComponent<NavMeshAgent>();
    }

    void Start() {
        cachedAgent.SetDestination(startWaypoint.transform.position);
        timer = startWaypoint.timePause;
    }

    void Update() {
        timer -= Time.deltaTime;
        if (timer <= 0) {
            cachedAgent.Stop();
        }
    }
}
