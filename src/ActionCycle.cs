/*
 * Rings the alarm if the route is Work, shows the image, then switches the game cycle.
 */
using UnityEngine;

public class ActionCycle : Action {
    public override void OnAction() {
        if (GameCycle.instance.route == RouteStatus.Work) {
            SfxEvents.AlarmRings();
        }

        base.OnAction();
        GameCycle.instance.Switch();
    }
}
