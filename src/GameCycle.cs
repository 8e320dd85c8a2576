/*
 * Tracks whether the player is heading to work or home. Each Switch swaps the route objects and
 * which action trigger is available. The game ends with an image once karma drops to 15 or less.
 */
using UnityEngine;

public class GameCycle : MonoBehaviour {
    public static GameCycle instance;
    public Texture2D texture;

    public GameObject homeToWork;
    public GameObject workToHome;
    public ActionTrigger work;
    public ActionTrigger home;

    public GameObject woman;
    public Waypoint[] womanWaypoints;

    public RouteStatus route = RouteStatus.Work;
    public string text = "Missing your soul?";

    public void Switch() {
        if (route == RouteStatus.Work) {
            route = RouteStatus.Home;
            homeToWork.SetActive(false);
            workToHome.SetActive(true);
            work.available = false;
            home.available = true;
            RedEnemy.instance.red = false;
        } else {
            // On the way back to work, the woman moves to a random waypoint and the red-enemy
            // timer restarts.
            int randomWaypoint = Random.Range(0, womanWaypoints.Length);
            woman.transform.position = womanWaypoints[randomWaypoint].transform.position;
            woman.transform.rotation = womanWaypoints[randomWaypoint].transform.rotation;
            route = RouteStatus.Work;
            workToHome.SetActive(false);
            homeToWork.SetActive(true);
            work.available = true;
            home.available = false;
            RedEnemy.instance.red = false;
            RedEnemy.instance.UpdateTimer();
        }
    }

    void Awake() {
        instance = this;
    }

    void Update() {
        // Checked every frame, so Show and GameOver repeat each frame while karma stays low.
        if (KarmaManager.instance.karma <= 15) {
            ShowImage.instance.Show(texture, text);
            GameLogic.instance.GameOver();
        }
    }
}
