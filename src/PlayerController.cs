/*
 * Moves the player each frame along the current area's right and forward axes and turns the inner
 * transform to face that motion.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public Transform inner;
	
	private Transform cachedTransform;
	
	public float speed = 15;
	
	private void Awake () {
		cachedTransform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 directionNormalized = Input.GetAxis("Horizontal") * AreaManager.movementRight
			+ Input.GetAxis ("Vertical") * AreaManager.movementForward;
		var sqrMagnitude = directionNormalized.sqrMagnitude;
		// Only vectors longer than 1 are rescaled, so full input is capped at length 1 while
		// partial input keeps its smaller length.
		if(sqrMagnitude >= 1.0f){
			directionNormalized /= Mathf.Sqrt(sqrMagnitude);
		}
		
		if(sqrMagnitude > float.Epsilon){
			inner.forward = directionNormalized;
			cachedTransform.position += directionNormalized * speed * Time.deltaTime;
		}
	}
}
