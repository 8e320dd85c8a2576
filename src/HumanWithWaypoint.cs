/*
 * Drives a NavMeshAgent around a closed loop of waypoints: Awake caches their positions, and Start
 * sends the agent to the first one. Update waits out each waypoint's pause once the agent is
 * within 0.1 units of it, then moves on. A new speed is drawn from CrowdSetup for every leg.
 */
using UnityEngine;

public class HumanWithWaypoint : MonoBehaviour {

	public Waypoint[] waypoints;
	
	private Transform cachedTransform;
	private NavMeshAgent cachedAgent;
	
	private int currentWaypoint;
	
	private Vector3[] waypointsPosition;
	
	private float time;
	private float timer;

	void Awake () {
		cachedTransform = transform;
		cachedAgent = GetComponent<NavMeshAgent>();		
		 
		waypointsPosition = new Vector3[waypoints.Length];
		for(int i = 0;i<waypoints.Length;i++){
			waypointsPosition[i] = waypoints[i].transform.position;
		}
	}
	
	// Use this for initialization
	void Start () {
		cachedAgent.speed = CrowdSetup.instance.GetSpeed();
		
		cachedAgent.SetDestination(waypointsPosition[currentWaypoint]);

		timer = waypoints[currentWaypoint].timePause;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(cachedTransform.position,waypointsPosition[currentWaypoint])<0.1f){
			timer -= Time.deltaTime;
			if(timer<=0){
				// After the last waypoint the index wraps to 0, so three waypoints are visited in
				// the order 0, 1, 2, 0.
				if(currentWaypoint>= waypointsPosition.Length-1){
					currentWaypoint = 0;
				}
				else{
					currentWaypoint++;
				}
				
				timer = waypoints[currentWaypoint].timePause;
				cachedAgent.speed = CrowdSetup.instance.GetSpeed();
				cachedAgent.SetDestination(waypointsPosition[currentWaypoint]);
			}
		}		
	}
}
