/*
 * Pushes the power value into the renderer's _Power shader property through a property block, and
 * only when the value changes.
 */
using UnityEngine;

public class AuraTinter : MonoBehaviour {
    public float power = 0.5f;

    Renderer cachedRenderer;
    int powerFieldID;
    MaterialPropertyBlock properties;

    /// <summary>
    /// NaN never equals any value, so the first Update always applies power.
    /// </summary>
    float lastPower = float.NaN;

    void Awake() {
        cachedRenderer = renderer;
        powerFieldID = Shader.PropertyToID("_Power");
        properties = new MaterialPropertyBlock();
    }

    void Update() {
        if (power == lastPower) {
            return;
        }

        lastPower = power;

        properties.Clear();
        properties.AddFloat(powerFieldID, power);
        cachedRenderer.SetPropertyBlock(properties);
    }
}
