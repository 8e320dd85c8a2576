/*
 * Holds, behind a static instance, what RedHuman uses to send the player back: image, text, work
 * position and area.
 */
using UnityEngine;

public class RedEnemy : MonoBehaviour {
	
	public static RedEnemy instance;
	
	public Texture2D texture;
	public string text;
	
	public bool red;
	
	public Transform player;
	public Transform work;
	
	public Area area;
	
	public float timeSpawn = 2;
	
	public float percent = 0.2f;
	
	public float time = 20;
	private float timer = 20;
	
	public void UpdateTimer(){
		timer = time;
	}
	
	void Awake () {
		instance = this;
		timer = time;
	}
	
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// Once the countdown runs out, red is set only while the route is Work. UpdateTimer
		// restarts the countdown.
		if(timer <= 0 && GameCycle.instance.route == RouteStatus.Work){
			red = true;
		}
	}
}
