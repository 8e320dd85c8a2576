/*
 * Drives the Walk flag of every child Animator from how far the object moved since the last frame,
 * keeping each animator at speedAnimation.
 */
using UnityEngine;

public class HumanDefault : MonoBehaviour {
    Transform cachedTransform;
    Animator[] cachedAnimators;
    Vector3 prevPosition;

    public float speedAnimation = 10f;

    // Use this for initialization
    void Awake() {
        cachedTransform = transform;
        // Collected once here, so animators added later are not driven.
        cachedAnimators = GetComponentsInChildren<Animator>();
        prevPosition = cachedTransform.position;
        foreach (var animator in cachedAnimators) {
            animator.speed = this.speedAnimation;
        }
    }

    // Update is called once per frame
    void Update() {
        float velocity = (cachedTransform.position - prevPosition).magnitude;
        prevPosition = cachedTransform.position;

        // The threshold is per frame and not per second, so at 60 frames per second it means about
        // 1.8 units per second.
        if (velocity > 0.03f) {
            foreach (var animator in cachedAnimators) {
                animator.SetBool("Walk", true);
                animator.speed = this.speedAnimation;
            }
        } else {
            foreach (var animator in cachedAnimators) {
                animator.SetBool("Walk", false);
                animator.speed = this.speedAnimation;
            }
        }
    }
}
