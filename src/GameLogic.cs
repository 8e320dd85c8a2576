/*
 * Holds game-over and win flags; once either is set, any key press in Update reloads scene 0 to
 * restart.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {
    public static GameLogic instance;
    public bool gameOver;
    public bool win;

    public void GameOver() {
        gameOver = true;
    }

    public void Win() {
        win = true;
    }

    public void Restart() {
        Application.LoadLevel(0);
    }

    void Awake() {
        instance = this;
    }

    void Update() {
        if (Input.anyKeyDown) {
            if (gameOver || win) {
                Restart();
            }
        }
    }
}
