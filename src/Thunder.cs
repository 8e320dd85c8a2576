/*
 * Plays thunder at random intervals. Before each play it moves this object to a random horizontal
 * point within one unit of its parent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Thunder : MonoBehaviour {

	private Transform cachedTransform;
	private AudioSource cachedSource;
	
	public float minInterval = 10;
	public float maxInterval = 45;
	
	void Awake () {
		cachedTransform = transform;		
		cachedSource = audio;
		
		// The first clap comes between minInterval and twice that; later ones come between
		// minInterval and maxInterval.
		Invoke("PlayAndSchedule", Random.Range(minInterval,minInterval * 2));
	}
	
	void PlayAndSchedule () {		
		Play();
		Invoke("PlayAndSchedule", Random.Range(minInterval,maxInterval));
	}
	
	void Play () {
		Vector2 direction = Random.insideUnitCircle;
		cachedTransform.localPosition = new Vector3(direction.x, 0, direction.y);
		cachedSource.Play();
	}
}
