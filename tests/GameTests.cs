// Each test loads level 0 through example/'s builder, as the start does, and plays frames of 1/60 s.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from a freshly loaded level.
    /// The recorded sounds and drawn buttons are static and are cleared so that assertions see only
    /// this test's output. That shared static state is why parallel runs are switched off.
    /// </summary>
    public GameTests() {
        UnityPlayer.Start();
        Host.heard.Clear();
        Host.buttons.Clear();
    }

    static Transform Player { get { return CameraSetup.instance.player; } }
    /// <summary>
    /// Null whenever the message text component is disabled, so Assert.Null(Message) means no
    /// message is on screen.
    /// </summary>
    static string Message { get { return ShowImage.instance.message.enabled ? ShowImage.instance.message.text : null; } }

    static GameObject Named(string name) {
        // Searches inactive objects too, since FindObjectsOfTypeAll calls Find(false), which is
        // how tests reach Street and Work while they are switched off; First throws if no object
        // has the name.
        return Resources.FindObjectsOfTypeAll<GameObject>().First(found => found.name == name);
    }

    // Before the first frame, the areas' Start makes the area holding the player current.
    static void Place(float x, float z) { Player.position = new Vector3(x, 0, z); }

    static void Move(float x, float z, string area) {
        // Once frames have run, the Start pass noted above is over, so the area that should be
        // current is named explicitly.
        Place(x, z);
        AreaManager.SetCurrentArea(Named(area).GetComponent<Area>());
    }

    static void Frames(int count, params string[] keys) {
        for (int i = 0; i < count; i++) {
            // Every frame sees the same held keys; at 1/60 s each, 60 frames make one second.
            Host.Frame(1 / 60f, keys);
        }
    }

    static string[] MarkedPortals() {
        // Instantiate names every copy with the suffix "(Clone)", so this matches spawned arrows;
        // their parents' names are sorted so the result does not depend on spawn order.
        var arrows = Resources.FindObjectsOfTypeAll<GameObject>().Where(found => found.name == "Arrow(Clone)");
        return arrows.Select(arrow => arrow.transform.parent.name).OrderBy(name => name).ToArray();
    }

    /// <summary>
    /// One frame with no held keys and key passed as the third argument, the way every key press in
    /// these tests is made.
    /// </summary>
    static void Press(string key) { Host.Frame(1 / 60f, null, key); }

    /// <summary>
    /// Accepts actual within 0.01 of expected: Near(7.5f, 7.507f) passes, Near(7.5f, 7.52f) fails.
    /// </summary>
    static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

    /// <summary>
    /// 30 frames are 0.5 s. The expected point (-5.303, 5.303) lies 7.5 units from the origin on
    /// the diagonal between -x and +z, which is 15 units per second, and an inner forward.z of
    /// 0.707 is the same 45-degree turn.
    /// </summary>
    [Fact]
    public void WalkMovesAlongTheAreaAxesAndTurnsInner() {
        Frames(30, "right");
        Near(-5.303f, Player.position.x);
        Near(5.303f, Player.position.z);
        Near(0.707f, Player.GetComponent<PlayerController>().inner.forward.z);
    }

    /// <summary>
    /// Holding two keys still covers only 7.5 units in 0.5 s, the same as one key, rather than
    /// about 10.6 units for two full axes.
    /// </summary>
    [Fact]
    public void AFullDiagonalIsCappedAtSpeed() {
        Frames(30, "right", "down");
        Near(0, Player.position.x);
        Near(7.5f, Player.position.z);
    }

    [Fact]
    public void OnlyTheAreaHoldingThePlayerIsActiveAndItsCameraTilts() {
        Frames(30, "right");
        Area home = AreaManager.currentArea;
        Assert.Equal("Home", home.name);
        Assert.False(Named("Street").activeSelf || Named("Work").activeSelf);
        Assert.Contains(Resources.FindObjectsOfTypeAll<GameObject>(), found => found.name == "Rain(Clone)" && found.transform.parent == home.transform);
        Vector3 toPlayer = (Player.position - home.cachedCamera.transform.position).normalized;
        Assert.True(Vector3.Distance(home.cachedCamera.transform.forward, toPlayer) < Vector3.Distance(home.initialCameraDirection, toPlayer));
    }

    [Fact]
    public void APortalPutsThePlayerAtItsTwinAndArrowsMarkTheRoute() {
        // One second of moving down and left crosses the Home-Street portal. Landing between x 67
        // and 69 shows the player was put at the twin portal in Street, not left where the walk
        // ended.
        Frames(60, "down", "left");
        Assert.Equal("Street", AreaManager.currentArea.name);
        Assert.InRange(Player.position.x, 67, 69);
        // At the start of the day, arrows mark Home-Street and Street-Work; the next test expects
        // the reverse pair once work is reached.
        Assert.Equal(new[] { "Home-Street", "Street-Work" }, MarkedPortals());
        Frames(20, "up", "right");
        Assert.Equal("Home", AreaManager.currentArea.name);
        Assert.InRange(Player.position.x, 9, 13);
    }

    [Fact]
    public void WorkAndHomeSwitchTheRoute() {
        // Standing at (205, 0) is expected to end the workday: after two frames the route points
        // home, karma rises from 50 to 60 and the alarm sounds.
        Place(205, 0);
        Frames(2);
        Assert.Equal(RouteStatus.Home, GameCycle.instance.route);
        Assert.Equal(60, KarmaManager.instance.karma);
        Assert.Contains("alarm", Host.heard);
        Assert.True(GameCycle.instance.home.available);
        Assert.Equal(new[] { "Street-Home", "Work-Street" }, MarkedPortals());
        // (-10, 0) in Home closes the loop, adding 10 more karma and turning the route back to
        // work; the last test shows the same spot does nothing before work is done.
        Move(-10, 0, "Home");
        Frames(2);
        Assert.Equal(RouteStatus.Work, GameCycle.instance.route);
        Assert.Equal(70, KarmaManager.instance.karma);
        Assert.Contains(GameCycle.instance.womanWaypoints, waypoint => waypoint.transform.position == GameCycle.instance.woman.transform.position);
    }

    [Fact]
    public void TheWomanStopsAfterHerWaypointsPauseAndTurnsAwayLowKarma() {
        // 200 frames, about 3.3 s, let the woman finish her waypoints and stop with z between -9.6
        // and -9.4; moving the player to (115, -8) then meets her.
        Place(115, 5);
        Frames(200);
        Assert.InRange(GameCycle.instance.woman.transform.position.z, -9.6f, -9.4f);
        Place(115, -8);
        Frames(2);
        // At karma 50 the meeting costs 10 and she walks past, while the next test raises karma to
        // 101 first and wins.
        Assert.Equal(40, KarmaManager.instance.karma);
        Assert.Equal("She walks past you", Message);
        Assert.True(GameCycle.instance.woman.GetComponent<ActionTrigger>().available);
        Assert.False(GameLogic.instance.win);
    }

    [Fact]
    public void MeetingTheWomanAboveNinetyWins() {
        Place(115, 5);
        Frames(200);
        KarmaManager.instance.karma = 101;
        Place(115, -8);
        Frames(2);
        Assert.Equal("She smiles at you", Message);
        Assert.True(GameLogic.instance.win);
    }

    [Fact]
    public void TheAuraFollowsKarmaAndTheGoodDeedFadesOnceDone() {
        Place(75, 0);
        Frames(1);
        // Karma 50 gives a power of 50/90, about 0.556.
        Near(50 / 90f, Player.GetComponentInChildren<AuraTinter>().power);
        Material glow = Named("Good deed").GetComponent<Renderer>().material;
        // (75, 0) is sqrt(200), about 14.14, from (85, -10), where the player later presses x, so
        // the expected alpha is 1 - 14.14/20, about 0.293.
        Near(1 - Mathf.Sqrt(200) / 20, glow.GetColor("_Color").a);
        Place(85, -10);
        Frames(20);
        // The press at (85, -10) should do the good deed: karma rises by 10 and within a second
        // its glow fades to 0.3 or less.
        Press("x");
        Frames(60);
        Assert.Equal(60, KarmaManager.instance.karma);
        Near(60 / 90f, Player.GetComponentInChildren<AuraTinter>().power);
        Assert.InRange(glow.GetColor("_Color").a, 0, 0.3f);
    }

    [Fact]
    public void KarmaAboveFifteenDoesNotEndTheGameAndTheAuraIsFlooredAtForty() {
        Frames(1);
        // 16 is one above the karma of 15 that ends the game in a later test, and the aura stays
        // at 40/90 rather than dropping to 16/90.
        KarmaManager.instance.karma = 16;
        Frames(2);
        Assert.False(GameLogic.instance.gameOver);
        Near(40 / 90f, Player.GetComponentInChildren<AuraTinter>().power);
    }

    [Fact]
    public void AMovingCarThatHitsThePlayerEndsTheGame() {
        Place(100, 5);
        // Allows up to 900 frames, or 15 s, for a car to arrive; the loop stops on the first frame
        // with game over, and one further frame runs before the message and sound are checked.
        for (int i = 0; i < 900 && !GameLogic.instance.gameOver; i++) {
            Frames(1);
        }

        Frames(1);
        Assert.Equal("You've been hit by a car", Message);
        Assert.Contains("car beep", Host.heard);
    }

    [Fact]
    public void AStillCarThatTouchesThePlayerDoesNotEndTheGame() {
        Place(70, 0);
        // After 200 frames the car at (100, -8) is expected to stand still, so touching it for 5
        // frames must not count as a hit.
        Frames(200);
        Place(100, -8);
        Frames(5);
        Assert.False(GameLogic.instance.gameOver);
    }

    [Fact]
    public void TheLightRunsItsFourPhasesAndCarsQueueBehindIt() {
        Place(70, 0);
        TrafficLight light = Object.FindObjectOfType<TrafficLight>();
        var phases = new System.Collections.Generic.List<string>();
        Car[] queue = null;
        // 440 frames, about 7.3 s, cover one full cycle; each change of phase is recorded once,
        // however many frames the phase lasts.
        for (int i = 0; i < 440; i++) {
            Frames(1);
            string phase = light.CanGoHuman() ? "people" : light.CanGoCar() ? "cars" : "none";
            if (phases.Count == 0 || phases.Last() != phase) {
                phases.Add(phase);
            }

            // At frame 250, about 4.2 s in, exactly two cars wait near z -21 and -8; by the end
            // both must have moved past -7.9.
            if (i == 250) {
                queue = Object.FindObjectsOfType<Car>().OrderBy(car => car.GetPosition().z).ToArray();
                Assert.Equal(2, queue.Length);
                Assert.InRange(queue[0].GetPosition().z, -21.2f, -20.9f);
                Assert.InRange(queue[1].GetPosition().z, -8.2f, -7.9f);
            }
        }

        Assert.Equal(new[] { "none", "people", "none", "cars", "none" }, phases);
        Assert.Contains("light beep", Host.heard);
        Assert.All(queue, car => Assert.True(car.GetPosition().z > -7.9f));
    }

    [Fact]
    public void CrowdsWalkAndStreamWalkersAreKeptNear() {
        Place(70, 0);
        Frames(120);
        Assert.Contains(Object.FindObjectsOfType<Animator>(), animator => animator.GetBool("Walk"));
        Vector3 origin = Named("Walkers").transform.position;
        Assert.All(Object.FindObjectsOfType<HumanInStream>(), walker => Assert.InRange(Vector3.Distance(walker.transform.position, origin), 0, 15.2f));
        Assert.All(Object.FindObjectsOfType<HumanInStream>(), walker => Assert.InRange(walker.transform.position.x, origin.x - 4, origin.x + 4));
    }

    [Fact]
    public void TheLoneWalkerWrapsFromItsLastWaypointToTheFirst() {
        Place(70, 0);
        var stroller = Named("Stroller").GetComponent<HumanWithWaypoint>();
        var visits = new System.Collections.Generic.List<int>();
        // Over 25 s, the index of each waypoint the stroller stands exactly on is logged, with
        // consecutive repeats dropped; 0, 1, 2, 0 shows the step from the last waypoint back to
        // the first.
        for (int i = 0; i < 1500; i++) {
            Frames(1);
            int at = System.Array.FindIndex(stroller.waypoints, waypoint => waypoint.transform.position == stroller.transform.position);
            if (at >= 0 && (visits.Count == 0 || visits.Last() != at)) {
                visits.Add(at);
            }
        }

        Assert.Equal(new[] { 0, 1, 2, 0 }, visits.Take(4));
    }

    [Fact]
    public void RedPeopleSendThePlayerToWorkUntilTheTripHome() {
        Place(70, 0);
        var auras = Object.FindObjectsOfType<RedHuman>().Select(human => human.GetComponentInChildren<AuraTinter>()).ToArray();
        // Waits up to 1500 frames, 25 s, for some red person's aura to drop to 0.4 or below, then
        // puts the player on that person.
        for (int i = 0; i < 1500 && !auras.Any(aura => aura.power <= 0.4f); i++) {
            Frames(1);
        }

        Player.position = auras.First(aura => aura.power <= 0.4f).transform.position;
        Frames(1);
        // Touching one sends the player to (190, 0, 0) in Work with a message; reaching work at
        // (205, 0) and then returning to Street should restore every red aura to 0.5.
        Assert.Equal(new Vector3(190, 0, 0), Player.position);
        Assert.Equal("Work", AreaManager.currentArea.name);
        Assert.Equal("Back to work!", Message);
        Move(205, 0, "Work");
        Frames(2);
        Move(70, 0, "Street");
        Frames(1);
        Assert.All(auras, aura => Near(0.5f, aura.power));
    }

    [Fact]
    public void AMessagePausesUntilAKeyAfterItsDelay() {
        Place(205, 0);
        // A message freezes game time at timeScale 0, but x is ignored until a delay passes: a
        // press on frame 8 from the start does nothing, while one on frame 24 closes it.
        Frames(2);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Another day at work", Message);
        Frames(5);
        Press("x");
        Assert.Equal("Another day at work", Message);
        Frames(15);
        Press("x");
        Assert.Null(Message);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverThenAnyKeyLoadsLevelZeroAfresh() {
        // Karma 15 ends the game after one frame; any key then reloads level 0, so karma is back
        // to its starting 50 and the player is at the origin.
        Frames(30, "right");
        KarmaManager.instance.karma = 15;
        Frames(1);
        Assert.True(GameLogic.instance.gameOver);
        Assert.Equal("Missing your soul?", Message);
        Press("x");
        Assert.False(GameLogic.instance.gameOver);
        Assert.Equal(50, KarmaManager.instance.karma);
        Assert.Equal(Vector3.zero, Player.position);
    }

    [Fact]
    public void ThePauseButtonPausesAndResumes() {
        // PauseMenu arrives as a pressed key, like x, and a second press toggles it back.
        Press("PauseMenu");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Screen.showCursor);
        Assert.Equal(new[] { "Resume", "Exit" }, Host.buttons);
        Press("PauseMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Screen.showCursor);
    }

    [Fact]
    public void ResumeAndExitButtons() {
        bool quit = false;
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Press("PauseMenu");
        // A frame given the screen point (400, 300) should hit Resume, and (400, 500) should hit
        // Exit, which raises Application.quitting; the handler is removed before asserting so it
        // does not stay on the static event for later tests.
        Host.Frame(1 / 60f, null, null, new Vector2(400, 300));
        Assert.Equal(1, Time.timeScale);
        Assert.False(quit);
        Press("PauseMenu");
        Host.Frame(1 / 60f, null, null, new Vector2(400, 500));
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void MusicAndThunderAreHeard() {
        // 1300 frames, about 21.7 s, give the music and the thunder time to play.
        Frames(1300);
        Assert.Contains(Host.heard, clip => clip.StartsWith("music"));
        Assert.Contains("thunder", Host.heard);
    }

    [Fact]
    public void ABeepIsRemovedAfterItsLifetime() {
        Frames(1);
        // Started with 2 as its second argument, the beep should still exist after 110 frames
        // (about 1.83 s) and be gone after 125 frames (about 2.08 s).
        SfxEvents.CarBeeps(Player, 2);
        Frames(110);
        Assert.Contains("car beep", Host.heard);
        Assert.Single(Object.FindObjectsOfType<SfxAttach>());
        Frames(15);
        Assert.Empty(Object.FindObjectsOfType<SfxAttach>());
    }

    [Fact]
    public void AnUnavailableTriggerDoesNothing() {
        // (-10, 0) is the Home trigger from the work-and-home test; before work it is unavailable,
        // so karma stays 50 and no message appears.
        Place(-10, 0);
        Frames(3);
        Assert.Equal(50, KarmaManager.instance.karma);
        Assert.Null(Message);
    }
}
