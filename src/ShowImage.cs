/*
 * Pauses the game and shows a full-screen image with a message; after a short delay, any key hides
 * it and restores the earlier time scale. Show first calls Hide, which restores the earlier time
 * scale, so the value saved next is the running scale and not 0.
 */
using UnityEngine;

public class ShowImage : MonoBehaviour {
    public static ShowImage instance;

    public GUITexture background; // Black plates.
    public GUITexture image; // The image for the player.
    public GUIText help; // Help text.
    public GUIText message; // Message text.
    public float time = 0.3f; // Delay of the shows in seconds.

    float timer = 0.3f;
    bool showImage;
    float prevTimeScale = 1f;

    void Awake() {
        Time.timeScale = 1;
        prevTimeScale = 1;
        instance = this;
        timer = time;
    }

    public void Show(Texture2D texture, string text) {
        Hide();
        prevTimeScale = Time.timeScale;
        showImage = true;
        Time.timeScale = 0;
        image.enabled = true;
        background.enabled = true;
        help.enabled = true;
        message.enabled = true;

        int wScreen = Screen.width;
        int hScreen = Screen.height;
        int wTexture = texture.width;
        int hTexture = texture.height;
        // Scales by the smaller ratio so the image fits the screen: a 1024x512 image on 1920x1080
        // gives ratios 1.875 and 2.11, so 1.875 is used.
        float widthScale = (float) wScreen / wTexture;
        float heightScale = (float) hScreen / hTexture;
        float scale;
        if (widthScale < heightScale) {
            scale = widthScale;
        } else {
            scale = heightScale;
        }

        // Negative half-size offsets centre the image on the GUITexture's position.
        image.pixelInset = new Rect(-wTexture * scale / 2f, -hTexture * scale / 2f, wTexture * scale, hTexture * scale);
        image.texture = texture;
        message.text = text;
    }

    public void Hide() {
        image.enabled = false;
        background.enabled = false;
        help.enabled = false;
        message.enabled = false;
        Time.timeScale = prevTimeScale;
        showImage = false;
        timer = time;
    }

    void Update() {
        if (showImage) {
            // Uses fixedDeltaTime because deltaTime is zero while timeScale is 0.
            timer -= Time.fixedDeltaTime;
        }

        if (showImage && timer <= 0 && Input.anyKeyDown) {
            Hide();
        }
    }
}
