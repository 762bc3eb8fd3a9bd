/*
 * Builds the game's two levels, Menu and Game, steps them frame by frame through PlayerLoop, and
 * checks what they show after messages are sent to objects found by name. Each test starts a level
 * with Program.Menu or Program.Game, advances it with Frames, then reads labels, sprites,
 * rotations, fuel and saved scores. Tests share static state such as PlayerLoop, Time.timeScale
 * and the Instance singletons, so the assembly attribute runs them one at a time.
 */
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every test; both level
    /// builders are registered by name so that loading a level by name, as the Play and Menu clicks
    /// below do, can find them.
    /// </summary>
    public GameTests()
    {
        PlayerLoop.Clear();
        PlayerLoop.levels["Menu"] = Program.Menu;
        PlayerLoop.levels["Game"] = Program.Game;
    }

    static GameObject Get(string name) => GameObject.Find(name);
    /// <summary>
    /// GameObject.Find returns null for an unknown name, so sending to a name no object has throws
    /// instead of failing an assertion.
    /// </summary>
    static void Send(string name, string method, object value = null) => Get(name).SendMessage(method, value);
    static string Text(string name) => Get(name).GetComponent<UILabel>().text;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Frame();
    }

    /// <summary>
    /// Redirects standard output to a fresh writer so a test can read only what was printed after
    /// this call.
    /// </summary>
    static StringWriter Console()
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        return output;
    }

    /// <summary>
    /// The car is loaded, one frame passes, then Engine is sent; the car is still absent 55 frames
    /// later and present after 65, so callers wait at least that long before touching it.
    /// </summary>
    static void LoadCarAndStartEngine()
    {
        Send("Select", "Load");
        Frames(1);
        Send("Game", "Engine");
    }

    /// <summary>
    /// The game with the first car loaded and the engine started, the car shown once the clip ends.
    /// </summary>
    static CarController Drive(float speed, int gear, float steer)
    {
        Program.Game();
        Frames(1);
        LoadCarAndStartEngine();
        // 65 frames is past the engine clip, so the Car object exists and its controller can be
        // set.
        Frames(65);
        var car = Get("Car").GetComponent<CarController>();
        car.CurrentSpeed = speed;
        car.GearNum = gear;
        car.CurrentSteerAngle = steer;
        return car;
    }

    [Fact]
    public void CarSelectWrapsOpensTheChosenCarAndCloses()
    {
        Program.Game();
        Frames(1);
        Assert.NotNull(Get("Item1"));
        // With two items, SwitchLeft from Item1 wraps to Item2.
        Send("Select", "SwitchLeft");
        Assert.NotNull(Get("Item2"));
        Assert.Null(Get("Item1"));
        Send("Select", "SwitchRight");
        Assert.NotNull(Get("Item1"));
        Assert.Null(Get("Item2"));
        // Two SwitchRight presses from Item1 land on Item2, which is why Load opens Car2 and not
        // Car1.
        Send("Select", "SwitchRight");
        Send("Select", "Load");
        Assert.NotNull(Get("Car2"));
        Assert.Null(Get("Car1"));
        Assert.NotNull(Get("GameContainer"));
        Assert.Equal(1, Time.timeScale);
        Send("Select", "Close");
        Assert.Null(Get("Scene3D"));
        Assert.NotNull(Get("SelectContainer"));
    }

    [Fact]
    public void EngineShowsTheCarAfterItsClipThenDrivingScores()
    {
        Program.Game();
        Frames(1);
        LoadCarAndStartEngine();
        Assert.Equal("LeverOn", Get("Lever").GetComponent<UI2DSprite>().sprite2D.name);
        Assert.True(SoundPlayer.Instance.oneShotSoundsSource.isPlaying);
        Frames(55);
        Assert.Null(Get("Car"));
        Frames(10);
        Get("Car").GetComponent<CarController>().CurrentSpeed = 50;
        Frames(60);
        // Speed 50 held for 60 frames must give a distance of 49 or 50, and both labels show its
        // integer part.
        int distance = (int)GameScript.Instance.currentDistance;
        Assert.InRange(distance, 49, 50);
        Assert.Equal("SCORE: " + distance, Text("Score"));
        Assert.Equal(distance.ToString(), Text("Distance"));
    }

    /// <summary>
    /// The rows fit a needle angle of 132 minus twice the speed, kept within ±132: 0.3 gives 131.4,
    /// 0.5 gives 131, -2 gives 132, not 136, and 200 gives -132. Negative speed shows R, a
    /// near-zero speed in gear 0 shows P, and otherwise the label is GearNum plus one.
    /// </summary>
    [Theory]
    [InlineData(0.3f, 0, "P", 131.4f)]
    [InlineData(-2f, 0, "R", 132f)]
    [InlineData(0.5f, 2, "3", 131f)]
    [InlineData(200f, 4, "5", -132f)]
    public void GearLabelAndSpeedometerFollowTheSpeed(float speed, int gear, string label, float angle)
    {
        Drive(speed, gear, 0);
        Frames(1);
        Assert.Equal(label, Text("Gear"));
        Assert.True(GameScript.Instance.currentDistance > 0);
        var needle = Get("Speedometer").transform.localRotation;
        var expected = Quaternion.Euler(0, 0, angle);
        // A rotation about z alone has only z and w nonzero, so these two components compare the
        // needle.
        Assert.Equal(expected.z, needle.z, 3);
        Assert.Equal(expected.w, needle.w, 3);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(100000, false)]
    public void RunningOutOfFuelEndsTheGameAndSavesOnlyABetterScore(int best, bool saved)
    {
        PlayerPrefs.SetInt("BestScore", best);
        Drive(60, 1, 0);
        Frames(60);
        var game = GameScript.Instance;
        // Fuel starts at 1 and falls by factor for each unit of distance.
        Assert.Equal(1 - game.currentDistance * game.factor, game.fuel, 4);
        Assert.Equal(game.fuel, Get("FuelBar").GetComponent<UISlider>().value);
        // One frame with this little fuel left ends the game, removes the car and sets timeScale
        // to 0.
        game.fuel = 0.0005f;
        Frames(1);
        Assert.NotNull(Get("EndGame"));
        Assert.Null(Get("Car"));
        Assert.Equal(0, Time.timeScale);
        // BestScore is overwritten only when the distance beats the stored value: a best of 0 is
        // replaced, a best of 100000 is kept.
        Assert.Equal(saved ? (int)game.currentDistance : best, PlayerPrefs.GetInt("BestScore", -1));
    }

    [Fact]
    public void PickingUpFuelAddsAJerrycanUpToFullThenItRespawns()
    {
        var car = Drive(0, 0, 0);
        var game = GameScript.Instance;
        game.fuel = 0.5f;
        // A collider that isn't the car's leaves fuel unchanged and the pickup in place.
        Get("Fuel").SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.Equal(0.5f, game.fuel);
        Send("Fuel", "OnTriggerEnter", car.GetComponent<Collider>());
        // One jerrycan raises 0.5 into the 0.7 to 0.9 range and removes the pickup.
        Assert.InRange(game.fuel, 0.7f, 0.9f);
        Assert.True(SoundPlayer.Instance.oneShotSoundsSource.isPlaying);
        Assert.Null(Get("Fuel"));
        // The pickup is still gone after 290 frames and back by 310.
        Frames(290);
        Assert.Null(Get("Fuel"));
        Frames(20);
        // 0.95 plus a jerrycan is capped at exactly 1.
        game.fuel = 0.95f;
        Send("Fuel", "OnTriggerEnter", car.GetComponent<Collider>());
        Assert.Equal(1, game.fuel);
    }

    [Fact]
    public void MenuShowsTheBestScoreSavedByAGame()
    {
        Program.Menu();
        Frames(1);
        Assert.Equal("0", Text("Best"));
        Send("Play", "OnClick");
        Frames(2);
        LoadCarAndStartEngine();
        Frames(65);
        Get("Car").GetComponent<CarController>().CurrentSpeed = 100;
        // This little fuel runs out within the next 60 frames, ending the game so the score is
        // saved before returning to the menu.
        GameScript.Instance.fuel = 0.05f;
        Frames(60);
        int score = (int)GameScript.Instance.currentDistance;
        Send("Menu", "OnClick");
        Frames(2);
        Assert.Equal(score.ToString(), Text("Best"));
    }

    [Theory]
    [InlineData("SelectAcceleration", "AccelerometerControls", "SimpleControls")]
    [InlineData("SelectSimpleControls", "SimpleControls", "AccelerometerControls")]
    public void TheMenusControlsChoiceIsTheSetTheGameShows(string choice, string shown, string hidden)
    {
        Program.Menu();
        Frames(1);
        Send("Controls", "OpenControlsChooser");
        Assert.NotNull(Get("ControlsPanel"));
        Send("Controls", choice);
        Send("Controls", "CloseControlsChooser");
        Assert.Null(Get("ControlsPanel"));
        Send("Play", "OnClick");
        Frames(2);
        Send("Select", "Load");
        Assert.NotNull(Get(shown));
        Assert.Null(Get(hidden));
        // The Left touch button exists only with the simple controls.
        Assert.Equal(shown == "SimpleControls", Get("Left") != null);
        // The in-game UI can swap to the other set, which hides the one chosen in the menu.
        Send("UI", "Select" + (shown == "SimpleControls" ? "Acceleration" : "SimpleControls"));
        Assert.NotNull(Get(hidden));
        Assert.Null(Get(shown));
    }

    [Fact]
    public void TouchButtonsMoveTheHorizontalAxisAndReleaseEasesBack()
    {
        Program.Game();
        Frames(1);
        Send("Select", "Load");
        Frames(1);
        var axis = CrossPlatformInputManager.VirtualAxisReference("Horizontal");
        // Each press steps the axis by 0.05, so two Left presses reach -0.1.
        Send("Left", "OnPress", true);
        Send("Left", "OnPress", true);
        Assert.Equal(-0.1f, axis.GetValue, 4);
        // Releasing eases the axis back toward zero, from -0.1 to -0.05.
        Send("Left", "OnPress", false);
        Assert.Equal(-0.05f, axis.GetValue, 4);
        // Two Right presses from -0.05 add 0.1, giving 0.05.
        Send("Right", "OnPress", true);
        Send("Right", "OnPress", true);
        Assert.Equal(0.05f, axis.GetValue, 4);
    }

    [Fact]
    public void SteeringWheelTurnsTowardTwiceTheSteerAngleMirrored()
    {
        Drive(0, 0, 15);
        var wheel = Get("Wheel").GetComponent<Rudder>();
        // Rudder turns a UI2DSprite, so a child sprite is attached before any frame runs.
        var sprite = new GameObject("WheelSprite");
        sprite.transform.parent = wheel.transform;
        wheel.rudder = sprite.AddComponent<UI2DSprite>();
        // 120 frames let the wheel settle at steer 15 doubled and mirrored, -30 degrees.
        Frames(120);
        Assert.Equal(Quaternion.Euler(0, 0, -30).z, wheel.rudder.transform.rotation.z, 3);
    }

    [Fact]
    public void RouteKeepsItsBotsOnePerDelayAndRemoveItemFreesASlot()
    {
        Program.Game();
        Frames(1);
        Send("Select", "Load");
        // One bot exists right after the load, a second after 301 frames, and the count is 3 after
        // 1001 frames, not the 4 a steady 300-frame interval would give.
        Assert.Single(Object.FindObjectsOfType(typeof(WaypointProgressTracker)));
        Frames(301);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(WaypointProgressTracker)).Length);
        Frames(700);
        var bots = (WaypointProgressTracker[])Object.FindObjectsOfType(typeof(WaypointProgressTracker));
        Assert.Equal(3, bots.Length);
        Assert.All(bots, bot => Assert.Same(Get("Route").GetComponent<WaypointCircuit>(), bot.circuit));
        // RemoveItem drops a bot at once and the next frame refills the freed slot.
        WaypointRoute.Instance.RemoveItem(bots[0].gameObject);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(WaypointProgressTracker)).Length);
        Frames(1);
        Assert.Equal(3, Object.FindObjectsOfType(typeof(WaypointProgressTracker)).Length);
    }

    [Fact]
    public void SoundPlayerDropsAOneShotWhilePlayingLoopsMutesAndWarns()
    {
        Program.Game();
        Frames(1);
        var sound = SoundPlayer.Instance;
        sound.PlaySound("Fuel");
        // This clip is dropped because Fuel is still playing; after 31 frames nothing plays.
        sound.PlaySound(GameScript.Instance.startEngine);
        Frames(31);
        Assert.False(sound.oneShotSoundsSource.isPlaying);
        var output = Console();
        // An unknown clip name only prints a warning.
        sound.PlaySound("Horn");
        Assert.Contains("Can't find audioclip with name : Horn", output.ToString());
        sound.PlayLoopSound(GameScript.Instance.fuelSound);
        Frames(60);
        Assert.True(sound.loopSoundSource.isPlaying);
        sound.StopLoopSound();
        Assert.False(sound.loopSoundSource.isPlaying);
        sound.MuteSounds(true);
        Assert.True(sound.oneShotSoundsSource.mute && sound.loopSoundSource.mute);
    }

    [Fact]
    public void LoadingScreenShowsDuringALoadAndItAndTheSettingsSurviveOnce()
    {
        Program.Menu();
        Frames(1);
        var settings = GameSettings.Instance;
        var loading = LoadingScreen.Instance;
        // The label gains one dot every 61 frames and returns to plain Loading after three.
        loading.StartCoroutine("LabelUpdate");
        foreach (var label in new[] { "Loading.", "Loading..", "Loading...", "Loading" })
        {
            Frames(61);
            Assert.Equal(label, loading.loadingLabel.text);
        }
        Send("Play", "OnClick");
        Frames(1);
        // The loading panel shows for exactly one frame while Game loads.
        Assert.NotNull(Get("LoadingPanel"));
        Assert.NotNull(Get("Game"));
        Frames(1);
        Assert.Null(Get("LoadingPanel"));
        Get("Game").GetComponent<GameScript>().GameOver();
        Send("Menu", "OnClick");
        Frames(1);
        // Going back to the menu keeps the same settings and loading screen objects, with no
        // second copy of either.
        Assert.Same(settings, Assert.Single(Object.FindObjectsOfType(typeof(GameSettings))));
        Assert.Same(loading, Assert.Single(Object.FindObjectsOfType(typeof(LoadingScreen))));
    }

    [Theory]
    [InlineData(1920, 1080, "CameraHD", "CameraTablet")]
    [InlineData(1024, 768, "CameraTablet", "CameraHD")]
    public void CamerasFollowTheAspectRatio(int width, int height, string shown, string hidden)
    {
        // 16:9 picks the HD camera and 4:3 the tablet camera.
        Screen.width = width;
        Screen.height = height;
        Program.Menu();
        Frames(1);
        Assert.NotNull(Get(shown));
        Assert.Null(Get(hidden));
    }

    [Fact]
    public void RateOpensItsUrl()
    {
        Program.Menu();
        var output = Console();
        Send("Rate", "OnClick");
        // Opening a URL prints OpenURL followed by the address to standard output.
        Assert.Contains("OpenURL " + Get("Rate").GetComponent<OpenUrl>().andoidURL, output.ToString());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WaypointMarkersShowOnlyInDebugMode(bool debugMode)
    {
        Program.Game();
        // debugMode is set before the first frame, when the marker's renderer is enabled or
        // disabled to match it.
        GameScript.Instance.debugMode = debugMode;
        Frames(1);
        Assert.Equal(debugMode, Get("Waypoint").GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void ScoreTextDriftsFadesAndDestroysItself()
    {
        Program.Game();
        Send("Select", "Load");
        // After 31 frames the text has risen above zero and faded to half alpha; by 62 frames it
        // has destroyed itself.
        Frames(31);
        Assert.True(Get("ScoreText").transform.position.y > 0);
        Assert.Equal(0.5f, Get("ScoreText").GetComponent<UILabel>().alpha, 2);
        Frames(31);
        Assert.Null(Get("ScoreText"));
    }

    [Fact]
    public void ShowBannerAsksAdMobOnlyWhenItExists()
    {
        Program.Game();
        Frames(1);
        var adMob = AdMob.Instance;
        Send("Game", "ShowBanner");
        Assert.Equal(1, adMob.interstitialsShown);
        // Once the AdMob object is gone, ShowBanner neither throws nor adds to the count.
        Object.Destroy(Get("AdMob"));
        Send("Game", "ShowBanner");
        Assert.Equal(1, adMob.interstitialsShown);
    }
}
