/*
 * Plays its AudioSource on start unless it is already playing, and schedules its own destruction
 * in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SfxAttach : MonoBehaviour {
	
	public float lifetime = 2;
		
	public void Awake () {
		Destroy(gameObject,lifetime);
	}
	
	public void Start () {
		if(!audio.isPlaying){
			audio.Play();
		}
	}
}
