/*
 * While the child trigger is available, the material's alpha rises as the karma owner comes
 * closer; once the trigger is used, the colour fades to clear.
 */
using UnityEngine;

public class ParticleSize : MonoBehaviour {
    public float distance = 20;
    public float speed = 1.5f;
    public Color color;

    Transform cachedTransform;
    ActionTrigger cachedActionTrigger;
    Color newColor;

    void Awake() {
        cachedTransform = transform;
        cachedActionTrigger = GetComponentInChildren<ActionTrigger>();
    }

    void Update() {
        if (cachedActionTrigger.available) {
            // With distance 20, standing 5 units away gives alpha 0.75; beyond 18 units the alpha
            // stays at 0.1.
            newColor = new Color(color.r, color.g, color.b, Mathf.Clamp(1f - Vector3.Distance(KarmaManager.instance.GetPosition(), cachedTransform.position) / distance, 0.1f, 1f));
        } else {
            newColor = Color.Lerp(newColor, Color.clear, Time.smoothDeltaTime * speed);
        }

        renderer.material.SetColor("_Color", newColor);
    }
}
