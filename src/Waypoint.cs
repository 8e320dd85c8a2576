/*
 * Stores how long a walker pauses here, and draws the point in the editor as a tall cube with a
 * small cube on its forward side.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {

	public float timePause = 2;
	
	public Color color = new Color(1,1,1,0.8f);
	
	void OnDrawGizmos () {
		Gizmos.color = color;
		
		Gizmos.DrawCube(transform.position, new Vector3(1,3,1));
		
		Gizmos.DrawCube(transform.position + transform.forward * 1 + transform.up * 1, new Vector3(0.5f, 0.5f, 0.5f));
	}
}
