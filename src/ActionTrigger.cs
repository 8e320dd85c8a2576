using UnityEngine;

public class ActionTrigger : MonoBehaviour {
    public bool use;
    // The criteria to accept an action.
    public float changeKarma = 10;
    public bool available = true;

    Action cachedAction;

    void Awake() {
        cachedAction = GetComponent<Action>();
    }

    void Update() {
        if (use)
        {
            // The criteria is accepted, then the karma is changed.
            KarmaManager.instance.karma += changeKarma;
            available = false;
            use = false; // reset
            // If an action was assigned, it is done here.
            if (cachedAction != null) {
                cachedAction.OnAction();
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (available) {
            use = true;
        }
    }

    void OnTriggerExit(Collider other) {
        use = false;
    }
}
