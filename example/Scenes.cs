using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy.Controllers;

/// <summary>
/// The six scenes of the build list, each building the objects that its scripts use, wired as the
/// inspector wires them. Art is left out: models are plain objects, the click an empty AudioClip.
/// Triggers are named after the script that they hold, buttons as the player reads them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A single clip instance goes to every handler's buttonClip in every scene. Being static, it
    /// survives scene loads, which destroy all objects.
    /// </summary>
    static readonly AudioClip click = new AudioClip();
    /// <summary>
    /// Each builder reassigns this before its first Make(..., canvas). Until that happens it still
    /// points at the previous scene's canvas, which has been destroyed.
    /// </summary>
    static GameObject canvas;

    /// <summary>
    /// Program calls this before its first LoadScene, because EngineHost.Load looks scenes up by
    /// name in this list. The order of the calls sets the build indexes, from Main Menu at 0 to
    /// Game at 5.
    /// </summary>
    public static void Add()
    {
        EngineHost.AddScene("Main Menu", MainMenu);
        EngineHost.AddScene("Mode Select", ModeSelect);
        EngineHost.AddScene("Bike Select", BikeSelect);
        EngineHost.AddScene("Level Select", LevelSelect);
        EngineHost.AddScene("Objectives", Objectives);
        EngineHost.AddScene("Game", Game);
    }

    static void MainMenu()
    {
        Canvas();
        Make("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();
        // The handler is a root object, not a child of the canvas, so Program's screen print never
        // lists it.
        var menu = Make("MainMenuHandler").AddComponent<MainMenuHandler>();
        menu.buttonClip = click;
        Wire(Make("Play", canvas), menu, "OnPlay");
        Wire(Make("Settings", canvas), menu, "OnSettings");
        Wire(Make("Exit", canvas), menu, "OnExit");
        Wire(Make("Rate Us", canvas), menu, "OnRateUs");
        Wire(Make("More Games", canvas), menu, "OnMoreGames");
        Wire(Make("Water Dirt Bike", canvas), menu, "OnWaterDirtBike");
        Wire(Make("Police Crime City", canvas), menu, "OnPoliceCrimeCity");
        Wire(Make("Grand Robot Battle", canvas), menu, "OnGrandRobotBattle");
        // The panel is inactive, so Print skips it and its children, even though Tilt, Arrows and
        // Close are themselves active.
        menu.settings = Make("Settings Panel", canvas, false);
        Wire(Make("Tilt", menu.settings), menu, "OnTilt");
        Wire(Make("Arrows", menu.settings), menu, "OnArrows");
        Wire(Make("Close", menu.settings), menu, "OnCross");
        menu.exit = Make("Exit Panel", canvas, false);
        Wire(Make("Yes", menu.exit), menu, "OnYes");
        Wire(Make("No", menu.exit), menu, "OnNo");
    }

    static void ModeSelect()
    {
        Canvas();
        AdMaster();
        var modes = Make("ModeHandler").AddComponent<ModeHandler>();
        modes.buttonClip = click;
        Wire(Make("Race", canvas), modes, "OnRace");
        Wire(Make("Time Attack", canvas), modes, "OnTimeAttack");
        Wire(Make("Free Run", canvas), modes, "OnFreeRun");
    }

    static void BikeSelect()
    {
        Canvas();
        AdMaster();
        var garage = Make("BikeSelectHandler").AddComponent<BikeSelectHandler>();
        // There are four bikes and only bike 1 starts shown. Prices come from 2000 + 2000·n: bike
        // 2 costs 6000, bike 3 costs 8000, bike 4 costs 10000, and bike 1 is labelled Free.
        garage.bikes = Enumerable.Range(1, 4).Select(n =>
        {
            var bike = Make("Bike " + n, canvas, n == 1);
            var model = Make("Model", bike);
            model.AddComponent<Animator>();
            model.AddComponent<BikeWheelAnimator>();
            Label("Price", bike, n == 1 ? "Free" : (2000 + 2000 * n).ToString());
            Make("Lock", bike);
            Make("Lock Shade", bike);
            // Every bike gets its own Buy button, and all of them call the same OnBuy with no
            // argument.
            Wire(Make("Buy", bike), garage, "OnBuy");
            return bike;
        }).ToArray();
        garage.coins = Label("Coins", canvas).GetComponent<Text>();
        Wire(Make("Previous Bike", canvas), garage, "OnPreviousBike");
        Wire(Make("Next Bike", canvas), garage, "OnNextBike");
        Wire(Make("Back", canvas), garage, "OnBack");
        // Wire hands back the object it wired, so the Play button can be kept as nextButton.
        garage.nextButton = Wire(Make("Play", canvas), garage, "OnNext");
        Wire(Make("Watch Video", canvas), garage, "OnWatchVideo");
        garage.lowCash = Make("Low Cash", canvas, false);
        garage.watchVideoBox = Make("Video Box", canvas, false);
        Wire(Make("Play Video", garage.watchVideoBox), garage, "OnVideo");
        Wire(Make("Close", garage.watchVideoBox), garage, "OnCross");
        garage.videoNotAvailable = Make("Video Not Available", canvas, false);
        garage.buttonClip = click;
    }

    static void LevelSelect()
    {
        Canvas();
        var levels = Make("LevelMenuHandler").AddComponent<LevelMenuHandler>();
        levels.raceLevels = Make("Race Levels", canvas);
        levels.timeLevels = Make("Time Levels", canvas);
        // LevelButtons reads raceLevels and timeLevels to pick its parent panel, so both must
        // already be assigned. Otherwise Make would receive a null parent and the slots would
        // become root objects.
        levels.raceLevel = LevelButtons("Race", levels, "OnRaceLevelClick");
        levels.timeLevel = LevelButtons("Time", levels, "OnTimeLevelClick");
        levels.buttonClip = click;
        Wire(Make("Back", canvas), levels, "OnBack");
        Label("Coins", canvas).AddComponent<CoinsHandler>();
    }

    /// <summary>
    /// Five slots on the mode's panel: child 0 the unlocked look, the button that enters level n,
    /// child 1 the lock; level 1 unlocked.
    /// </summary>
    static GameObject[] LevelButtons(string mode, LevelMenuHandler levels, string method)
    {
        // Any mode string other than "Race" lands on the time panel.
        GameObject panel = mode == "Race" ? levels.raceLevels : levels.timeLevels;
        return Enumerable.Range(1, 5).Select(n =>
        {
            var slot = Make(mode + " Slot " + n, panel);
            // The button is the slot's child 0 and is active only for level 1. The argument n
            // reaches the handler's method as the level number, so tapping "Race Level 3" calls
            // OnRaceLevelClick(3).
            Wire(Make(mode + " Level " + n, slot, n == 1), levels, method, n);
            Make("Lock", slot, n > 1);
            return slot;
        }).ToArray();
    }

    static void Objectives()
    {
        Canvas();
        Make("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();
        var objectives = Make("ObjectivesMenuHandler").AddComponent<ObjectivesMenuHandler>();
        objectives.raceObjectives = Enumerable.Range(1, 5).Select(n => Make("Race Objective " + n, canvas, false)).ToArray();
        objectives.timeObjectives = Enumerable.Range(1, 5).Select(n => Make("Time Objective " + n, canvas, false)).ToArray();
        objectives.loading = Make("Loading", canvas, false);
        // The bar sits on the hidden Loading object, so it is not awakened until Loading is
        // activated.
        var bar = objectives.loading.AddComponent<LoadingBarHandler>();
        bar.fillBar = Make("Fill", objectives.loading);
        // The fill starts empty.
        bar.fillBar.AddComponent<Image>().fillAmount = 0;
        objectives.buttonClip = click;
        Wire(Make("Next", canvas), objectives, "OnNext");
    }

    static void Game()
    {
        // Unity wakes a scene's objects in no set order: here the HUD wakes before the selecter
        // spawns the bike.
        Canvas();
        var selecter = Make("InGameModeSelecter").AddComponent<InGameModeSelecter>();
        // The holder is inactive, so the four prefabs are never active in the hierarchy.
        // EngineHost's Live list therefore never gives them Start or Update.
        var prefabs = Make("Bike Prefabs", selecter.gameObject, false);
        selecter.bikePrefab = Enumerable.Range(1, 4).Select(n => Bike(n, prefabs)).ToArray();
        selecter.spawnPointFreeMode = Point("Free Spawn Point", 0, 0);
        // Time spawn points sit at x = 100·n, so n = 3 gives (300, 0, 0). Race points use the same
        // x at z = 500.
        selecter.timeModeSpawnPoint = Enumerable.Range(1, 5).Select(n => Point("Time Spawn Point " + n, 100 * n, 0)).ToArray();
        selecter.raceSpawnpoint = Enumerable.Range(1, 5).Select(n => Point("Race Spawn Point " + n, 100 * n, 500)).ToArray();

        // The camera is tagged MainCamera and sits 5 up and 10 back from the origin, looking along
        // +z.
        var camera = Make("Main Camera", null, true, "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 5, -10);
        AdMaster();
        Make("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();

        var controls = Make("Bike Controls", canvas);
        var pause = Make("Pause", canvas);
        var pauseMenu = Make("Pause Menu", canvas, false);
        var timer = Make("Time Mode Timer", canvas, false);
        Make("Clock", timer);
        Label("Time", timer);
        var countdown = Make("Race Timer", canvas, false);
        Label("Count", countdown);
        var laps = Make("Laps", canvas, false);
        Label("Lap", Make("Lap Box", laps));
        var position = Make("Position", canvas, false);
        var place = Label("Place", Make("Place Box", position)).GetComponent<Text>();

        var gameOver = Make("Game Over", canvas, false);
        var gameOverHandler = gameOver.AddComponent<GameOverHandler>();
        gameOverHandler.bikeControls = controls;
        gameOverHandler.pause = pause;
        gameOverHandler.laps = laps;
        gameOverHandler.position = position;
        gameOverHandler.buttonClip = click;
        Wire(Make("Restart", gameOver), gameOverHandler, "OnRestart");
        Wire(Make("Main Menu", gameOver), gameOverHandler, "OnMainMenu");
        // The handler receives this string as the button's argument.
        Wire(Make("More Games", gameOver), gameOverHandler, "GameLinks", "https://play.google.com/store/apps/developer?id=Example+Games");
        // The level-complete buttons serve a won race too.
        var raceWin = LevelComplete("Race Win");
        var complete = LevelComplete("Level Complete");
        var watchVideo = Make("Extra Time", canvas, false);
        var reward = watchVideo.AddComponent<RewardTimeHandler>();
        Wire(Make("Watch Video", watchVideo), reward, "OnWatchVideo");
        Wire(Make("Close", watchVideo), reward, "OnCross");
        var fireworks = Make("Fireworks", canvas, false);
        var box = Make("Transform", canvas);
        var animation = box.AddComponent<AnimationHandler>();
        animation.images = new[] { Make("Idle", box), Make("Transforming", box) };
        // The Transform box is itself the button, calling BikeTransform on its own
        // AnimationHandler.
        Wire(box, animation, "BikeTransform");
        Make("Front Wheel Arrow", canvas).AddComponent<FrontWheelRotationHandler>();
        Make("Back Wheel Arrow", canvas).AddComponent<BackWheelRotationHandler>();
        Label("Coins", canvas).AddComponent<CoinsHandler>();

        // Each of the five time levels is an inactive root object. Its start trigger and
        // checkpoint chain are active children, and its finish line is hidden.
        selecter.timeLevels = Enumerable.Range(1, 5).Select(n =>
        {
            var level = Make("Time Level " + n, null, false);
            Trigger<TimeModeStartHandler>(level, true);
            // The chain's three checkpoints are children of the chain itself, and all of them
            // start inactive.
            var chain = Trigger<CheckpointsTimeLevelHandler>(level, true);
            chain.Checkpoints = new[]
            {
                Trigger<CP1Handler>(chain.gameObject, false).gameObject,
                Trigger<CP2Handler>(chain.gameObject, false).gameObject,
                Trigger<CP3Handler>(chain.gameObject, false).gameObject
            };
            var finish = Trigger<TimeModeFinishHandler>(level, false);
            finish.gameObject.AddComponent<MeshRenderer>();
            finish.bikeControls = controls;
            finish.pause = pause;
            finish.timeModeTimer = timer;
            finish.timeLevelComplete = complete;
            finish.fireworks = fireworks;
            // The chain gets the hidden finish object, the same one whose handler was configured
            // just above.
            chain.finishLine = finish.gameObject;
            return level;
        }).ToArray();

        selecter.raceLevels = Enumerable.Range(1, 5).Select(n =>
        {
            var level = Make("Race Level " + n, null, false);
            Trigger<RaceStartHandler>(level, true);
            var activator = Trigger<RaceCPFinishActivator>(level, true);
            var lap = Trigger<LapCheckpointHandler>(level, false);
            lap.laps = laps;
            var finish = Trigger<RaceFinishHandler>(level, false);
            finish.gameObject.AddComponent<MeshRenderer>();
            finish.fireworks = fireworks;
            finish.laps = laps;
            finish.position = position;
            finish.raceWin = raceWin;
            finish.gameOver = gameOver;
            finish.bikeControls = controls;
            finish.pause = pause;
            var positionCheckpoint = Trigger<PositionCalculationHandler>(level, true);
            positionCheckpoint.position = place;
            finish.finalPositionCheckpoint = positionCheckpoint.gameObject;
            // One inactive Midway Blocks object is shared between MidwayBlocksHandler and the
            // activator.
            var midway = Make("Midway Blocks", level, false);
            Trigger<MidwayBlocksHandler>(level, true).midpointBlocks = midway;
            Trigger<BlockReActivationHandler>(level, true).blocks = Make("Blocks", level);
            activator.lapCheckpoint = lap.gameObject;
            activator.raceFinishPoint = finish.gameObject;
            activator.midpointBlocks = midway;
            // Each race level holds two opponents, tagged Opponent1 and Opponent2.
            Opponent(level, 1);
            Opponent(level, 2);
            return level;
        }).ToArray();

        // The HUD references are set on the selecter after the levels, using panels made earlier
        // in this builder.
        selecter.TimeModeTimer = timer;
        selecter.raceTimer = countdown;
        selecter.laps = laps;
        selecter.position = position;

        var raceController = Make("RaceController").AddComponent<RaceController>();
        raceController.laps = laps;
        raceController.position = position;
        var raceTimer = Make("RaceTimerHandler").AddComponent<RaceTimerHandler>();
        raceTimer.raceTimer = countdown;
        raceTimer.laps = laps;
        raceTimer.position = position;
        var timeTimer = Make("TimeModeTimerHandler").AddComponent<TimeModeTimerHandler>();
        timeTimer.timer = timer;
        timeTimer.gameOver = gameOver;
        timeTimer.bikeControls = controls;
        timeTimer.pause = pause;
        timeTimer.watchVideo = watchVideo;
        // The time limit is in seconds.
        timeTimer.timeLimit = 60;
        var pauser = Make("PauseHandler").AddComponent<PauseHandler>();
        pauser.pauseButton = pause;
        pauser.pauseMenu = pauseMenu;
        pauser.bikeControls = controls;
        pauser.timeModeTimer = timer;
        pauser.laps = laps;
        pauser.position = position;
        pauser.raceTimer = countdown;
        pauser.buttonClip = click;
        Wire(pause, pauser, "OnPause");
        Wire(Make("Resume", pauseMenu), pauser, "OnResume");
        Wire(Make("Main Menu", pauseMenu), pauser, "OnMainMenu");
        var free = Make("FreeModeHandler").AddComponent<FreeModeHandler>();
        // Free mode reuses the first bike prefab and the selecter's free spawn point.
        free.bikePrefab = selecter.bikePrefab[0];
        free.spawnPoint = selecter.spawnPointFreeMode;

        // One car in the camera's view, one far behind it.
        TrafficCar(1, 40);
        // With the camera at z = −10, car 1 at z = 40 lies 50 ahead and maps to viewport (0.5,
        // about 0.41, 50). Car 2 lies 190 behind, so its viewport z comes out negative.
        TrafficCar(2, -200);
    }

    /// <summary>
    /// A bike prefab: the player's collider, body and controller, with the transforming model and
    /// the wheels.
    /// </summary>
    static GameObject Bike(int n, GameObject holder)
    {
        var bike = Make("Bike " + n, holder, true, "Player");
        bike.AddComponent<Collider>();
        bike.AddComponent<Rigidbody>();
        var control = bike.AddComponent<BikeControl>();
        // Top speed rises by 10 per bike: 90, 100, 110 and 120 for n = 1 to 4. Every bike gets the
        // same boost.
        control.topSpeed = 80 + 10 * n;
        control.boost = 20;
        // The transformer and both wheels each carry a tag equal to their name.
        Make("Transformer", bike, true, "Transformer").AddComponent<Animator>();
        Make("Front Wheel", bike, true, "Front Wheel");
        Make("Back Wheel", bike, true, "Back Wheel");
        return bike;
    }

    static void Opponent(GameObject level, int n)
    {
        // The collider child's tag follows the pattern opp1Collider for opponent 1.
        var opponent = Make("Opponent " + n, level, true, "Opponent" + n);
        opponent.AddComponent<SplineController>();
        var model = Make("Model", opponent);
        model.AddComponent<Animator>();
        model.AddComponent<OpponentAnimationHandler>().oppPlayer = opponent;
        model.AddComponent<OpponentBikeAnimationHandler>();
        Make("Collider", opponent, true, "opp" + n + "Collider").AddComponent<Collider>();
    }

    static void TrafficCar(int n, float z)
    {
        var car = Make("Traffic Car " + n, null, true, "Traffic Car");
        car.transform.position = new Vector3(0, 0, z);
        car.AddComponent<Collider>();
        // The car's spline speed starts at 5.
        car.AddComponent<SplineController>().Speed = 5;
        car.AddComponent<ActiveInactiveHandler>();
        // The stop trigger is an active child of the car, so it moves with the car's transform.
        Trigger<CarStopHandler>(car, true);
    }

    static GameObject Point(string name, float x, float z)
    {
        var point = Make(name);
        point.transform.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>
    /// A trigger collider holding the script T, named after it.
    /// </summary>
    static T Trigger<T>(GameObject parent, bool active) where T : MonoBehaviour, new()
    {
        // The object takes the script's type name, for example "RaceFinishHandler". That is the
        // name Program's "TRIGGER OnTriggerEnter TAG" lines use.
        var trigger = Make(typeof(T).Name, parent, active);
        trigger.AddComponent<Collider>();
        return trigger.AddComponent<T>();
    }

    /// <summary>
    /// A hidden panel holding the level-complete buttons: Next, Main Menu and Restart.
    /// </summary>
    static GameObject LevelComplete(string name)
    {
        var panel = Make(name, canvas, false);
        // Both the Race Win and Level Complete panels use the same handler type, each with its own
        // three buttons.
        var complete = panel.AddComponent<TimeLevelCompleteHandler>();
        complete.buttonClip = click;
        Wire(Make("Next", panel), complete, "OnNext");
        Wire(Make("Main Menu", panel), complete, "OnMainMenu");
        Wire(Make("Restart", panel), complete, "OnRestart");
        return panel;
    }

    /// <summary>
    /// Makes the object a button calling method on target, with the inspector's argument.
    /// </summary>
    static GameObject Wire(GameObject o, MonoBehaviour target, string method, object argument = null)
    {
        // Program.Play reads this component. A tap sends method, with argument, to target's
        // GameObject.
        var button = o.AddComponent<Button>();
        button.target = target;
        button.method = method;
        button.argument = argument;
        return o;
    }

    static void Canvas()
    {
        canvas = Make("Canvas");
        // The canvas carries the scene's AudioSource.
        canvas.AddComponent<AudioSource>();
    }

    static void AdMaster()
    {
        Make("AdMaster").AddComponent<UnityAdsHandler>().UnityAdsId = "1234567";
    }

    static GameObject Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent);
        // The text defaults to empty, so a plain label prints as "Coins: " until a script fills it
        // in.
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // The tag defaults to Untagged, so only objects given an explicit tag here can be told
        // apart by tag.
        var o = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        // This call comes after parenting. Because Awaken is skipped during a build, the flag only
        // decides whether Load wakes the object afterwards; an inactive object waits until it is
        // activated.
        o.SetActive(active);
        return o;
    }
}
