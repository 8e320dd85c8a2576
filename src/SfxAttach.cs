/*
 * Plays its AudioSource on start unless it is already playing, and schedules its own destruction
 * there, after the lifetime that SfxEvents sets.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SfxAttach : MonoBehaviour {
	
	public float lifetime = 2;
		
	public void Start () {
		Destroy(gameObject,lifetime);
		if(!audio.isPlaying){
			audio.Play();
		}
	}
}
