// Stands in for the Unity player and its scene: builds level 0 from the game's own classes, wired as
// the inspector would, and plays frames of 1/60 s from commands typed one a line.
using System.Linq;
using UnityEngine;

public static class UnityPlayer {
    const string Usage = "commands: hold KEY[,KEY...] FRAMES | press KEY | click X Y | wait FRAMES (keys: left right up down PauseMenu)";
    static Transform prefabs;

    public static void Start() {
        Host.levels[0] = BuildLevel0;
        Host.LoadLevel(0);
    }

    static Vector3 At(float x, float z) { return new Vector3(x, 0, z); }

    static GameObject Make(string name, Transform parent, Vector3 position, params System.Type[] components) {
        var made = new GameObject(name, components);
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    static GameObject Box(GameObject box, float width, float height, float depth, bool trigger) {
        box.transform.localScale = new Vector3(width, height, depth);
        (box.GetComponent<BoxCollider>() ?? box.AddComponent<BoxCollider>()).isTrigger = trigger;
        return box;
    }

    static T Make<T>(string name, params System.Type[] components) where T : Component {
        return Make(name, null, Vector3.zero, components.Append(typeof(T)).ToArray()).GetComponent<T>();
    }

    static Waypoint[] Waypoints(Transform parent, float pause, Vector3 facing, params Vector3[] points) {
        return points.Select(point => {
            var waypoint = Make("Waypoint", parent, point, typeof(Waypoint)).GetComponent<Waypoint>();
            waypoint.transform.forward = facing;
            waypoint.timePause = pause;
            return waypoint;
        }).ToArray();
    }

    static Area MakeArea(string name, float x, float width, float depth) {
        GameObject area = Make(name, null, At(x, 0), typeof(Area));
        Make("Ground", area.transform, At(x, 0), typeof(MeshRenderer)).transform.localScale = new Vector3(width, 1, depth);
        Make("Camera", area.transform, new Vector3(x, 20, -25), typeof(Camera)).transform.forward = new Vector3(0, -20, 25);
        return area.GetComponent<Area>();
    }

    // A portal faces along x into its area; its out point lies 2 units in front of it.
    static Portal MakePortal(string name, Area area, float x, float facing) {
        GameObject portal = Box(Make(name, area.transform, At(x, 0), typeof(Portal)), 2, 4, 6, true);
        portal.transform.forward = new Vector3(facing, 0, 0);
        return portal.GetComponent<Portal>();
    }

    static ActionTrigger MakeTrigger<T>(string name, Transform parent, Vector3 position, float karma, Texture2D image, string text) where T : Action {
        GameObject trigger = Box(Make(name, parent, position, typeof(ActionTrigger), typeof(T)), 3, 2, 3, true);
        T action = trigger.GetComponent<T>();
        action.showTexture = image;
        action.text = text;
        ActionTrigger actionTrigger = trigger.GetComponent<ActionTrigger>();
        actionTrigger.changeKarma = karma;
        return actionTrigger;
    }

    static GameObject Human(string name) {
        GameObject human = Box(Make(name, prefabs, Vector3.zero, typeof(NavMeshAgent), typeof(RedHuman), typeof(HumanDefault)), 1, 2, 1, true);
        Make("Body", human.transform, Vector3.zero, typeof(Animator));
        Make("Aura", human.transform, Vector3.zero, typeof(MeshRenderer), typeof(AuraTinter));
        return human;
    }

    static GameObject Beep(string name) {
        GameObject beep = Make(name, prefabs, Vector3.zero, typeof(SfxAttach));
        beep.GetComponent<AudioSource>().clip = new AudioClip(name);
        return beep;
    }

    static T Gui<T>(string name) where T : Behaviour {
        T element = Make<T>(name);
        element.enabled = false;
        return element;
    }

    // Home lies around x 0, the Street around x 100 and Work around x 200; the player walks along z 0.
    public static void BuildLevel0() {
        var image = new Texture2D(640, 480);
        prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        GameObject car = Box(Make("Car", prefabs, Vector3.zero, typeof(Car)), 2, 2, 4, true);
        car.GetComponent<Car>().texture = image;
        GameObject man = Human("Man"), lady = Human("Lady");
        GameObject walker = Make("Walker", prefabs, Vector3.zero, typeof(NavMeshAgent), typeof(HumanInStream));
        Make("Rain", prefabs, Vector3.zero);

        GameObject player = Box(Make("Player", null, Vector3.zero, typeof(Rigidbody), typeof(PlayerController), typeof(KarmaManager)), 1, 2, 1, false);
        player.tag = "Player";
        player.GetComponent<PlayerController>().inner = Make("inner", player.transform, Vector3.zero).transform;
        Make("Aura", player.transform, Vector3.zero, typeof(MeshRenderer), typeof(AuraTinter));

        // ShowImage comes first: its Awake resets the time scale that PauseMenu's Awake captures.
        ShowImage show = Make<ShowImage>("ShowImage");
        show.background = Gui<GUITexture>("Background");
        show.image = Gui<GUITexture>("Image");
        show.help = Gui<GUIText>("Help");
        show.help.text = "Press any key";
        show.message = Gui<GUIText>("Message");
        Make<PauseMenu>("PauseMenu").skin = new GUISkin();
        Make<CameraSetup>("CameraSetup").player = player.transform;
        Make<CarSetup>("CarSetup").speed = 9;
        Make<CrowdSetup>("CrowdSetup");
        Make<GameLogic>("GameLogic");
        SfxEvents sfx = Make<SfxEvents>("SfxEvents");
        sfx.alarmRing = new AudioClip("alarm");
        sfx.carBeepPrefab = Beep("car beep");
        sfx.trafficLightBeepPrefab = Beep("light beep");
        Make<PortalSetup>("PortalSetup").arrowPrefab = Make("Arrow", prefabs, Vector3.zero);
        Make<Music>("Music", typeof(AudioSource)).music = new[] { new AudioClip("music 1"), new AudioClip("music 2") };
        Thunder thunder = Make<Thunder>("Thunder");
        thunder.audio.clip = new AudioClip("thunder");
        thunder.transform.parent = Make("Sky", null, new Vector3(100, 30, 0)).transform;

        Area home = MakeArea("Home", 0, 40, 40), street = MakeArea("Street", 100, 80, 60), work = MakeArea("Work", 200, 40, 40);
        Portal homeOut = MakePortal("Home-Street", home, 15, -1), streetIn = MakePortal("Street-Home", street, 65, 1);
        Portal streetOut = MakePortal("Street-Work", street, 135, -1), workIn = MakePortal("Work-Street", work, 185, 1);
        homeOut.teletarget = streetIn;
        streetOut.teletarget = workIn;
        Route homeToWork = Make<Route>("homeToWork");
        homeToWork.activePortals = new[] { homeOut, streetOut };
        Route workToHome = Make<Route>("workToHome");
        workToHome.activePortals = new[] { workIn, streetIn };
        workToHome.gameObject.SetActive(false);
        ActionTrigger workTrigger = MakeTrigger<ActionCycle>("Work", work.transform, At(205, 0), 10, image, "Another day at work");
        ActionTrigger homeTrigger = MakeTrigger<ActionCycle>("Home", home.transform, At(-10, 0), 10, image, "Home at last");
        homeTrigger.available = false;

        Waypoint[] womanWaypoints = Waypoints(street.transform, 3, Vector3.forward, At(115, -8), At(120, 8));
        GameObject woman = MakeTrigger<Woman>("Woman", street.transform, At(115, -20), -10, image, "She walks past you").gameObject;
        woman.GetComponent<Woman>().goodTexture = image;
        woman.GetComponent<Woman>().goodText = "She smiles at you";
        woman.AddComponent<NavMeshAgent>();
        woman.AddComponent<FirstMoveWoman>().startWaypoint = womanWaypoints[0];

        GameObject deed = Make("Good deed", street.transform, At(85, -10), typeof(MeshRenderer), typeof(ParticleSize));
        deed.GetComponent<ParticleSize>().color = new Color(1, 0.8f, 0.2f, 1);
        MakeTrigger<Action>("Help", deed.transform, At(85, -10), 10, image, "You helped a stranger");

        CarStream cars = Make("Cars", street.transform, At(100, -28), typeof(CarStream)).GetComponent<CarStream>();
        cars.carPrefabs = car;
        cars.time = 1.5f;
        cars.randomTime = 0.5f;
        TrafficLight light = Make("TrafficLight", cars.transform, At(100, -3), typeof(TrafficLight)).GetComponent<TrafficLight>();

        var crowd = Make("Crowd", street.transform, At(70, 15), typeof(HumanStreamWithWaypoints)).GetComponent<HumanStreamWithWaypoints>();
        crowd.humanPrefabs = man;
        crowd.womanPrefabs = lady;
        crowd.waypoints = Waypoints(crowd.transform, 0, Vector3.right, At(70, 15), At(94, 15), At(106, 15), At(130, 15));
        crowd.trafficLight = light;
        crowd.trafficLightWaypoint = 2;
        Make("Walkers", street.transform, At(120, -15), typeof(HumanStream)).GetComponent<HumanStream>().humanPrefabs = walker;
        GameObject lone = Box(Make("Stroller", street.transform, At(75, -20), typeof(NavMeshAgent), typeof(HumanWithWaypoint)), 1, 2, 1, true);
        lone.GetComponent<HumanWithWaypoint>().waypoints = Waypoints(street.transform, 2, Vector3.forward, At(75, -20), At(85, -25), At(75, -25));

        RedEnemy red = Make<RedEnemy>("RedEnemy");
        red.texture = image;
        red.text = "Back to work!";
        red.player = player.transform;
        red.work = Make("Work point", work.transform, At(190, 0)).transform;
        red.area = work;
        red.time = 10;

        GameCycle cycle = Make<GameCycle>("GameCycle");
        cycle.texture = image;
        cycle.homeToWork = homeToWork.gameObject;
        cycle.workToHome = workToHome.gameObject;
        cycle.work = workTrigger;
        cycle.home = homeTrigger;
        cycle.woman = woman;
        cycle.womanWaypoints = womanWaypoints;
    }

    static void Main() {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start();
        int frame = 0;
        string line;
        while (!quit && (line = System.Console.ReadLine()) != null) {
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            int count = 1;
            float x = 0, y = 0;
            bool known = words.Length == 3 && words[0] == "hold" && int.TryParse(words[2], out count)
                || words.Length == 2 && words[0] == "press"
                || words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out count)
                || words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
            if (!known) {
                System.Console.WriteLine(Usage);
                continue;
            }

            for (int i = 0; i < count && !quit; i++, frame++) {
                Host.Frame(1 / 60f, words[0] == "hold" ? words[1].Split(',') : null, words[0] == "press" ? words[1] : null,
                    words[0] == "click" ? new Vector2(x, y) : (Vector2?) null);
            }

            PrintStatus(frame);
        }
    }

    static void PrintStatus(int frame) {
        Vector3 player = CameraSetup.instance.player.position;
        var texts = Object.FindObjectsOfType<GUIText>().Where(text => text.enabled).Select(text => text.text);
        System.Console.WriteLine("frame {0} | {1} | x {2:0.0} z {3:0.0} | karma {4} | route {5} | time {6} | {7} | heard {8} | buttons {9}{10}{11}",
            frame, AreaManager.currentArea != null ? AreaManager.currentArea.name : "-", player.x, player.z, KarmaManager.instance.karma,
            GameCycle.instance.route, Time.timeScale, string.Join(" / ", texts), string.Join(", ", Host.heard),
            string.Join(", ", Host.buttons.Distinct()), GameLogic.instance.gameOver ? " | GAME OVER" : "", GameLogic.instance.win ? " | WIN" : "");
        Host.heard.Clear();
        Host.buttons.Clear();
        foreach (Collider near in Object.FindObjectsOfType<Collider>()) {
            Vector3 position = near.transform.position;
            if (near.gameObject.name != "Player" && Vector3.Distance(position, player) <= 12) {
                AuraTinter aura = near.GetComponentInChildren<AuraTinter>();
                System.Console.WriteLine("  {0} x {1:0.0} z {2:0.0}{3}", near.gameObject.name, position.x, position.z, aura != null && aura.power <= 0.4f ? " red" : "");
            }
        }
    }
}
