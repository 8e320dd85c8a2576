/*
 * Plays one randomly chosen clip from the list on Start.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] music;

	void Start() {
        audio.clip = music[Random.Range(0, music.Length)];
        audio.Play();
	}
}
