/*
 * Alternates between a pedestrian phase, with status true, and a car phase, with status false.
 * Each switch starts a grace period during which the side that just got the green still may not
 * go. The phase timer pauses until that grace period ends.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {
    public bool sleepForCar = false;
    public bool status = true;
    public bool sleepForHuman = true;

    public float timeForCar = 2f;
    public float timeForHuman = 2f;
    public float timeSleepForCar = 2f;
    public float timeSleepForHuman = 1f;
    public Color color = new Color(1, 1, 1, 0.8f);

    float timer = 2f;
    float timerSleepForCar = 2f;
    float timerSleepForHuman = 1f;

    public bool CanGoHuman() {
        return status && !sleepForHuman;
    }

    public bool CanGoCar() {
        return !status && !sleepForCar;
    }

    // Use this for initialization
    void Awake() {
        timer = timeForHuman;
        timerSleepForCar = timeSleepForCar;
        timerSleepForHuman = timeSleepForHuman;
    }

    // Update is called once per frame
    void Update() {
        // With the defaults, one full cycle lasts 1 plus 2 seconds for walkers and 2 plus 2 for
        // cars, 7 seconds in all.
        if (!sleepForCar && !sleepForHuman) {
            timer -= Time.deltaTime;
            if (timer <= 0) {
                if (status) {
                    sleepForCar = true;
                    sleepForHuman = false;
                    // Set to the car duration because status flips to false below.
                    timer = timeForCar;
                } else {
                    timer = timeForHuman;
                    // The beep lasts as long as the coming pedestrian phase.
                    SfxEvents.TrafficLightBeeps(transform, timeForHuman);

                    sleepForCar = false;
                    sleepForHuman = true;
                }

                status = !status;
            }
        }

        if (sleepForCar) {
            timerSleepForCar -= Time.deltaTime;
            if (timerSleepForCar <= 0f) {
                sleepForCar = false;
                timerSleepForCar = timeSleepForCar;
            }
        }

        if (sleepForHuman) {
            timerSleepForHuman -= Time.deltaTime;
            if (timerSleepForHuman <= 0f) {
                sleepForHuman = false;
                timerSleepForHuman = timeSleepForHuman;
            }
        }
    }

    void OnDrawGizmos() {
        Gizmos.color = color;
        Gizmos.DrawCube(transform.position, new Vector3(4, 4, 4));
    }
}
