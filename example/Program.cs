// The host's part, which Unity plays for the game's scripts: Menu() and Game() build in code the
// objects that the scenes of those names hold, and Main runs the player loop from commands.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
    /// <summary>
    /// Set by Game() and read by the car and enter commands. Their when clauses use Object's bool
    /// conversion, so while car is null (the Menu level has none) or destroyed (a load back to Menu
    /// destroys the inactive Car root), those cases fall through to the unknown-command line.
    /// </summary>
    static CarController car;
    /// <summary>
    /// Roots that are to start active wait here, still inactive, until ActivateRoots switches them
    /// on once the level's wiring is done.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// Optional arguments W H set the screen size. Reads one command a line until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        // Any other argument count keeps the default 1920 by 1080. This parse is outside the
        // loop's catch, so a non-number here ends the program.
        if (args.Length == 2)
        {
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        // Registering the builders lets PlayerLoop.Frame rebuild a level by name when a
        // LoadLevelAsync completes; the first level, Menu, is then built directly.
        PlayerLoop.levels["Menu"] = Menu;
        PlayerLoop.levels["Game"] = Game;
        Menu();
        string line;
        // ReadLine gives null at the end of input, which ends the program. Empty entries are
        // dropped, so extra spaces between words are harmless.
        while ((line = System.Console.ReadLine()) != null)
        {
            // A failing command prints its exception type and message and the loop goes on: a
            // missing word gives IndexOutOfRangeException, and a bad number gives FormatException.
            try
            {
                Run(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static void Menu()
    {
        Make<GameSettings>("GameSettings");
        var loading = Make<LoadingScreen>("LoadingScreen");
        loading.dontDestroy = true;
        // Children of LoadingScreen take their own active state at once, but they wake only when
        // the LoadingScreen root is activated.
        loading.loadingScreen = Make("LoadingPanel", loading.gameObject);
        loading.loadingLabel = Make<UILabel>("LoadingLabel", loading.loadingScreen);
        var best = Make<LoadBestScore>("Best");
        best.bestScore = best.gameObject.AddComponent<UILabel>();
        Make<LoadLevelOnClickAsync>("Play").levelName = "Game";
        Make<OpenUrl>("Rate").andoidURL = "market://details?id=com.example.driving";
        var controls = Make<ControlsChooser>("Controls");
        // ControlsPanel is made inactive, so it stays off after Controls is activated.
        controls.controlsContainer = Make("ControlsPanel", controls.gameObject, false);
        var cameras = Make<CheckAspectRatio>("Cameras");
        cameras.CameraHD = Make("CameraHD", cameras.gameObject);
        cameras.CameraTablet = Make("CameraTablet", cameras.gameObject);
        ActivateRoots();
    }

    public static void Game()
    {
        Make<GameSettings>("GameSettings");
        var sound = Make<SoundPlayer>("Sound");
        // Both sources sit on one object, so GetComponent<AudioSource> on it returns the first one
        // added, the one-shot source.
        sound.oneShotSoundsSource = sound.gameObject.AddComponent<AudioSource>();
        sound.loopSoundSource = sound.gameObject.AddComponent<AudioSource>();
        sound.sources = new[] { sound.oneShotSoundsSource, sound.loopSoundSource };
        var ui = Make<GameUIController>("UI");
        var game = Make<GameScript>("Game");
        var select = Make<SelectLevel>("Select");
        var route = Make<WaypointRoute>("Route");
        route.gameObject.AddComponent<WaypointCircuit>();
        route.spawnPoints = new[] { Make("Spawn1", route.gameObject).transform, Make("Spawn2", route.gameObject).transform };
        var fuel = Make<Fuel>("Fuel");
        fuel.transform.position = new Vector3(0, 1.2f, 0);
        fuel.speed = 1;
        fuel.FS = Make<FuelSpawn>("FuelSpawn");
        fuel.FS.fuelModel = fuel.gameObject;
        fuel.FS.timeToRespawn = 5;
        Make<Waypoint>("Waypoint").gameObject.AddComponent<MeshRenderer>();
        Make<ScoreTextScript>("ScoreText").gameObject.AddComponent<UILabel>().text = "+1";
        Make<AdMob>("AdMob");

        // Car, Scene3D, EndGame and Prefabs are inactive roots that Make does not queue.
        // ActivateRoots leaves them off, their behaviours stay unawoken, and GameObject.Find
        // cannot reach them until something activates them.
        car = Make<CarController>("Car", null, false);
        car.gameObject.AddComponent<Collider>();
        car.gameObject.tag = "Player";
        var scene3D = Make("Scene3D", null, false);
        var endGame = Make("EndGame", null, false);
        Make<LoadLevelOnClickAsync>("Menu", endGame).levelName = "Menu";
        var prefabs = Make("Prefabs", null, false);

        // LoadAll gives an empty array when Resources/Sounds is absent. Array.Find then returns
        // null, so a missing StartEngine or Fuel wav leaves that clip null.
        var clips = Resources.LoadAll("Sounds");
        game.startEngine = (AudioClip)System.Array.Find(clips, clip => clip.name == "StartEngine");
        game.fuelSound = (AudioClip)System.Array.Find(clips, clip => clip.name == "Fuel");
        game.fuel = 1;
        game.factor = 0.001f;
        game.jerrycan = 0.3f;
        // The sprites are plain named objects. Show prints a UI2DSprite's sprite name, so the
        // lever shows as "Lever = LeverOff" until its sprite changes.
        game.levelOff = new Sprite { name = "LeverOff" };
        game.leverOn = new Sprite { name = "LeverOn" };
        game.carDummy = car.gameObject;
        game.scene3D = scene3D;
        game.carModels = new[] { Make("Car1", scene3D, false), Make("Car2", scene3D, false) };
        game.endGame = endGame;
        // The bot lives under the inactive Prefabs root, so its tracker never wakes there.
        // Instantiate would copy it into a new root using the prefab's own activeSelf, which is
        // true.
        game.botsPrefabs = new[] { Make<WaypointProgressTracker>("Bot", prefabs).gameObject };

        select.selectContainer = Make("SelectContainer", select.gameObject);
        select.items = new[] { Make("Item1", select.selectContainer, false), Make("Item2", select.selectContainer, false) };
        // GameContainer starts inactive, so everything made under it below (lever, wheel, labels,
        // bar, controls) stays asleep and out of GameObject.Find until it is activated.
        var screen = select.gameContainer = Make("GameContainer", select.gameObject, false);
        var lever = Make<UI2DSprite>("Lever", screen);
        lever.sprite2D = game.levelOff;
        lever.gameObject.AddComponent<Lever>();
        var wheel = Make<Rudder>("Wheel", screen);
        wheel.rudder = wheel.gameObject.AddComponent<UI2DSprite>();
        wheel.smooth = 5;
        ui.gearLabel = Make<UILabel>("Gear", screen);
        ui.distanceLabel = Make<UILabel>("Distance", screen);
        game.score = Make<UILabel>("Score", screen);
        game.fuelFill = Make<UISlider>("FuelBar", screen);
        ui.speedometerSprite = Make("Speedometer", screen).transform;
        ui.controlsContainer = Make("ControlsPanel", screen, false);
        ui.accelerometerControls = Make("AccelerometerControls", screen);
        ui.simpleControls = Make("SimpleControls", screen);
        // send Left OnPress true reaches this button once its hierarchy is active, passing the
        // bool true.
        Make<AxisTouchButtonNGUI>("Left", ui.simpleControls).axisValue = -1;
        Make<AxisTouchButtonNGUI>("Right", ui.simpleControls).axisValue = 1;
        ActivateRoots();
    }

    /// <summary>
    /// Roots are made inactive and activated once wired, so fields are set before Awake.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // A child takes the requested state at once. Every root starts inactive, so the child
        // still wakes only with its root.
        if (parent)
        {
            go.transform.parent = parent.transform;
            go.SetActive(active);
        }
        else
        {
            // Roots always start inactive, so the components added next only attach and get no
            // Awake. Only roots wanted active are queued for ActivateRoots.
            go.SetActive(false);
            if (active) roots.Add(go);
        }
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static void ActivateRoots()
    {
        // Activating each root runs Sync down its hierarchy: Awake, then OnEnable, for each
        // behaviour, with all fields already set. Clearing the queue afterwards leaves the next
        // level's build starting from an empty queue.
        foreach (var go in roots.ToArray()) go.SetActive(true);
        roots.Clear();
    }

    static void Run(string[] words)
    {
        // A blank line is ignored.
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "frames":
                // frames N runs N frames of 1/60 s each; a zero or negative N runs none.
                for (int i = int.Parse(words[1]); i > 0; i--) PlayerLoop.Frame();
                return;
            case "send":
                // send NAME METHOD [VALUE]. Find prints a notice and returns null for an absent or
                // inactive object, and ?. then skips the send.
                Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Value(words[3]) : null);
                return;
            case "car" when car:
                // The words are speed, gear and steer angle. The invariant culture makes "0.5"
                // parse the same under any locale.
                car.CurrentSpeed = float.Parse(words[1], CultureInfo.InvariantCulture);
                car.GearNum = int.Parse(words[2]);
                car.CurrentSteerAngle = float.Parse(words[3], CultureInfo.InvariantCulture);
                return;
            case "enter" when car:
                // enter NAME sends OnTriggerEnter with the car's Collider, as if the car touched
                // that object's trigger.
                Find(words[1])?.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
                return;
            case "show":
                // Prints one line per Transform in an active hierarchy, in the order the objects
                // were created.
                foreach (Transform t in Object.FindObjectsOfType(typeof(Transform))) System.Console.WriteLine(Show(t.gameObject));
                return;
        }
        System.Console.WriteLine("unknown command here: " + words[0]);
    }

    static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (!go) System.Console.WriteLine("no active object " + name);
        return go;
    }

    /// <summary>
    /// The order matters: "true" becomes a bool, "3" an int rather than a float, "0.5" a float, and
    /// anything else stays a string. Call needs the receiver's parameter type to match, so 3 sent
    /// to a float parameter finds no method; 3.0 does.
    /// </summary>
    static object Value(string word)
    {
        if (bool.TryParse(word, out var flag)) return flag;
        if (int.TryParse(word, out var whole)) return whole;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return number;
        return word;
    }

    /// <summary>
    /// A label is checked first, then a slider, then a sprite that has a sprite2D. For example, a
    /// slider at 1/3 prints "FuelBar = 0.333", and one at 1 prints "FuelBar = 1".
    /// </summary>
    static string Show(GameObject go)
    {
        var label = go.GetComponent<UILabel>();
        var slider = go.GetComponent<UISlider>();
        var sprite = go.GetComponent<UI2DSprite>();
        if (label) return go.name + " = " + label.text;
        if (slider) return go.name + " = " + slider.value.ToString("0.###", CultureInfo.InvariantCulture);
        if (sprite && sprite.sprite2D) return go.name + " = " + sprite.sprite2D.name;
        return go.name;
    }
}
