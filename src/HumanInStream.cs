/*
 * On Start, gives the NavMeshAgent a random crowd speed and sends it 100 units straight ahead of
 * its initial facing.
 */
using UnityEngine;

public class HumanInStream : MonoBehaviour {
    Transform cachedTransform;
    NavMeshAgent cachedAgent;
    float speed;

    void Awake() {
        cachedTransform = transform;
        cachedAgent = GetComponent<NavMeshAgent>();
    }

    void Start() {
        cachedAgent.speed = CrowdSetup.instance.GetSpeed();
        cachedAgent.SetDestination(cachedTransform.position + cachedTransform.forward * 100f);
    }
}
