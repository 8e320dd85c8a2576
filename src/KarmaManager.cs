/*
 * Keeps the karma score behind a static instance and turns it, each frame, into the power of the
 * AuraTinter under this object.
 */
using UnityEngine;

public class KarmaManager : MonoBehaviour {
	
	public static KarmaManager instance;
	
	private Transform cachedTransform;
	
	public float karma = 50;
	
	private AuraTinter cachedAuraTinter;
	
	public Vector3 GetPosition(){
		return cachedTransform.position;
	}
	
	public void Awake(){
		instance = this;
		
		cachedTransform = transform;
		
		cachedAuraTinter = GetComponentInChildren<AuraTinter>();
	}
	
	void Update () {
		// Karma is floored at 40, so power never falls below about 0.44. Karma 90 gives 1, and
		// higher karma goes past 1.
		cachedAuraTinter.power = Mathf.Max(karma,40f)/90f;
	}
}
