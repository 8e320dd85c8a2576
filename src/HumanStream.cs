/*
 * Spawns a fixed number of human prefabs across a strip in front of this object. Each frame, any
 * human beyond maxDistance is teleported back to the strip's start line at a random sideways
 * offset.
 */
using UnityEngine;

public class HumanStream : MonoBehaviour {
    public GameObject humanPrefabs;
    public int numberHuman = 15;
    public float maxDistance = 15;
    public float streamWidth = 5;

    Transform cachedTransform;
    Transform[] humans;
    Vector3[] initPositions;

    void Awake() {
        cachedTransform = transform;
        humans = new Transform[numberHuman];
        initPositions = new Vector3[numberHuman];
        GameObject human;
        for (int i = 0; i < numberHuman; i++) {
            // The sideways offset spans streamWidth centred on the object, so the default 5 gives
            // -2.5 to 2.5; the forward offset is 0 to maxDistance.
            human = Instantiate(humanPrefabs, cachedTransform.position + cachedTransform.right * Random.Range(-streamWidth / 2f, streamWidth / 2f) + cachedTransform.forward * Random.Range(0, maxDistance), cachedTransform.rotation) as GameObject;
            humans[i] = human.transform;
            initPositions[i] = humans[i].position;
        }
    }

    void Update() {
        for (int i = 0; i < numberHuman; i++) {
            if (Vector3.Distance(humans[i].position, cachedTransform.position) > maxDistance) {
                humans[i].position = cachedTransform.position + cachedTransform.right * Random.Range(-streamWidth / 2f, streamWidth / 2f);
            }
        }
    }
}
