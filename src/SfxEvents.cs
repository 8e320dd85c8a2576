/*
 * Offers static calls for sounds through a single instance. The alarm plays once on this object's
 * AudioSource. Car and traffic-light beeps instantiate a prefab at this object's position, parent
 * it here and set its SfxAttach lifetime.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SfxEvents : MonoBehaviour {

	public GameObject carBeepPrefab;
	public GameObject trafficLightBeepPrefab;
	
	public AudioClip alarmRing;
	
	public static SfxEvents instance;
	
	void Awake () {
		instance = this;
	}
	
	public static void AlarmRings () {
		instance.audio.PlayOneShot(instance.alarmRing);
	}
	
	public static void CarBeeps (Transform origin, float seconds = 2) {
		InstantiateAttach(instance.carBeepPrefab, origin, seconds);
	}
	
	public static void TrafficLightBeeps (Transform origin, float seconds = 2) {
		InstantiateAttach(instance.trafficLightBeepPrefab, origin, seconds);
	}
	
	private static void InstantiateAttach (GameObject prefab, Transform origin, float seconds) {
		var sfx = (GameObject) Instantiate(prefab, instance.transform.position, Quaternion.identity);
		sfx.transform.parent = instance.transform;
		// The prefab must carry SfxAttach, or GetComponent returns null and this line throws.
		sfx.GetComponent<SfxAttach>().lifetime = seconds;
	}
}
