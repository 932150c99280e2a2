// The three scenes, built in code as Unity would load them: the objects that the scripts find by
// name, the scripts with their inspector fields, and the UI buttons wired to the scripts' handlers.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Host loads index 0 at start, so MainMenu is the first scene built.
        Engine.AddScene(0, "MainMenu", MainMenu);
        Engine.AddScene(1, "TrackSelection", TrackSelection);
        Engine.AddScene(2, "GamePlay", GamePlay);
    }

    static void MainMenu()
    {
        // Music comes first in each scene, so its BgSoundController wakes before the scene's other
        // scripts: Engine keeps scripts in a list and runs Awake, Start and Update in the order
        // they were added.
        Music();
        GameObject menuObj = Obj("MainMenu");
        // LockInApps is added before MainMenuScript, so it wakes, starts and updates first.
        menuObj.AddComponent<LockInApps>();
        var menu = menuObj.AddComponent<MainMenuScript>();
        Obj("MainObject");
        Sound("MM_ButtonClick");
        Transform canvas = Obj("Canvas").transform;
        Btn("RaceBtn", canvas, menu.RaceBtnUp);
        // The lambdas pass fixed numbers to one handler: 1 for FreeModeBtn and 2 for
        // CareerModeBtn.
        Btn("FreeModeBtn", canvas, () => menu.SelectModeUp(1));
        Btn("CareerModeBtn", canvas, () => menu.SelectModeUp(2));
        Btn("ModeCloseBtn", canvas, menu.HideModeScreen);
        Btn("HelpBtn", canvas, menu.HelpBtnUp);
        Btn("MoreGamesBtn", canvas, menu.MoreFun);
        Btn("RemoveAdsBtn", canvas, menu.RemoveAdsUp);
        Btn("Restore_Btn", canvas, menu.RestoreBtnUp);
        // The close button is a child of HelpScreen, so while HelpScreen is inactive Find cannot
        // see it and a tap on it does nothing.
        Btn("HelpCloseBtn", Obj("HelpScreen", canvas).transform, menu.HideHelpScreen);
        // Dialogs are hidden by zero scale, not by being inactive, so their buttons stay findable
        // and a tap works even while the dialog is shrunk.
        Transform exit = Dialog("ExitBackDialog", canvas);
        Btn("YesBtn", exit, menu.YesButtonUp);
        Btn("NoBtn", exit, menu.NoButtonUp);
        // The exit dialog's rate button passes 1 and the rate dialog's passes 0 to the same
        // handler.
        Btn("ExitRateBtn", exit, () => menu.RateUsBtn(1));
        Transform rate = Dialog("RateUsBackDialog", canvas);
        Btn("RateBtn", rate, () => menu.RateUsBtn(0));
        Btn("RateCloseBtn", rate, menu.hideRateUs);
        Btn("EmailBtn", rate, menu.SendEmail);
        Btn("UpdateCloseBtn", Obj("NewUpdate", canvas).transform, menu.HideUpdateScreen);
    }

    static void TrackSelection()
    {
        Music();
        var selection = Obj("TrackSelection").AddComponent<SelectionScript>();
        Transform canvas = Obj("Canvas").transform;
        selection.lockArray = Many("Lock", 10, canvas);
        // Track 1 is always open: its slot, which the script never touches, has no lock.
        selection.lockArray[0].SetActive(false);
        selection.storyBoard = Many("StoryBoard", 10, canvas);
        Obj("BackLoading", canvas);
        Sound("SM_ButtonSound");
        for (int i = 1; i <= 10; i++)
        {
            // Each pass copies i into track; a lambda capturing i itself would see its final
            // value, 11, on every button.
            int track = i;
            Btn("Track" + i, canvas, () => selection.SelectTrack(track));
        }
        Btn("BackBtn", canvas, selection.BackButton);
    }

    static void GamePlay()
    {
        Music();
        GameObject logicObj = Obj("GameLogic");
        Transform canvas = Obj("GamePLayCanvasItem").transform;
        // HarvestController is added first, so that its Update still sees the win flag, which
        // GameLogicScript's Update clears, and stops the work sounds.
        GameObject controls = Obj("Controls", canvas);
        var harvest = controls.AddComponent<HarvestController>();
        var logic = logicObj.AddComponent<GameLogicScript>();
        logic.controlsObj = controls;

        // The tractor and its cameras.
        GameObject player = Obj("Player", null, "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        logic.tractorPlayer = player;
        logic.mainCamera = Obj("MainCamera");
        logic.mainCamera.AddComponent<Camera>();
        logic.mainCamera.AddComponent<RCCCarCamera>();
        logic.animationCamera = Obj("AnimationCamera");
        logic.animationCamera.AddComponent<Camera>();
        Obj("hcamera").AddComponent<Camera>();
        // TractorView1 to TractorView4 hang under the player and move with it, while the other
        // views sit at the origin.
        logic.cameraArray1 = Many("TractorView", 4, player.transform);
        logic.cameraArray2 = Many("View2_", 4, null);
        logic.cameraArray3 = Many("View3_", 4, null);
        logic.cameraArray4 = Many("View4_", 4, null);

        var car = player.AddComponent<CarController>();
        // Order matters: FL and FR come first and become the front wheels, RL and RR the rear;
        // each wheel carries the WheelCollider whose torques Describe prints.
        car.wheels = new[] { "FL", "FR", "RL", "RR" }.Select(n => Obj(n, player.transform)).Select(w => { w.AddComponent<WheelCollider>(); return w.transform; }).ToArray();
        car.frontwheels = car.wheels.Take(2).ToArray();
        car.rearwheels = car.wheels.Skip(2).ToArray();
        car.frdisks = Many("Disk", 2, player.transform).Select(d => d.transform).ToArray();
        car.tyre = Many("Tyre", 4, player.transform).Select(t => t.transform).ToArray();
        car.lights = Obj("BrakeLights", player.transform);
        car.light1 = Obj("Light1", car.lights.transform);
        car.light2 = Obj("Light2", car.lights.transform);
        // The lights are switched off after their children are made, so Light1 and Light2 are
        // inactive in the hierarchy too, and Find skips them until BrakeLights is switched on.
        car.lights.SetActive(false);
        // The pedals, looked at by hcamera: a touch at an object's x and y hits it.
        Pedal("Gas", 300, 0);
        Pedal("Break", 200, 0);
        // Raycast takes the lowest z, so where both cover x -300 and y -200, Gearlevel at z -10 is
        // hit before Gear_Base at z -9, and a touch on either lands on Gearlevel.
        Pedal("Gearlevel", -300, 0).AddComponent<Animation>();
        Pedal("Gear_Base", -300, 1);

        // The gameplay canvas: controls, dialogs and bars.
        harvest.harvesterBladesObj = Obj("HarvesterBlades", player.transform);
        harvest.waterSprayObj = Obj("WaterSpray", player.transform);
        // Index 0 holds the Off sprite and index 1 the On sprite.
        harvest.harvestSprites = new[] { new Sprite { name = "HarvestOff" }, new Sprite { name = "HarvestOn" } };
        harvest.waterSpraySprites = new[] { new Sprite { name = "WaterOff" }, new Sprite { name = "WaterOn" } };
        (harvest.controlTutorial_BG = Obj("ControlTutorialBG", canvas)).AddComponent<Image>();
        foreach (string name in new[] { "FuelSound", "CropCuttorSound", "WateringSound", "WinSound", "GameOverSound" })
        {
            // Each sound is a root object whose AudioSource is not yet playing.
            Sound(name);
        }

        var trigger = player.AddComponent<TriggerWithFieldObject>();
        trigger.harvestControllerObj = harvest;
        // The slider runs from 0 to 1 unless a script changes its range.
        trigger.levelProgressSlider = Obj("LevelProgressSlider", canvas).AddComponent<Slider>();
        var text = player.AddComponent<UpdateText>();
        text.fuelbar = Obj("FuelBar", canvas);
        text.levelPrograssbar = Obj("LevelProgressBar", canvas);
        text.timeSlider = Obj("FuelSlider", canvas).AddComponent<Slider>();
        Btn("StartDriveBtn", canvas, () => car.isGameStarted(true));

        // The tutorial's buttons, each with its own handler, its TutorialScript and, where the
        // tutorial disables one, an RCCUIController.
        GameObject tutorialBG = Obj("TutorialBG", canvas);
        GameObject[] labels = Many("HelpLabel", 9, tutorialBG.transform);
        (string name, UnityAction handler, bool rcc)[] tutorialButtons =
        {
            ("GasButton", (UnityAction)harvest.MousePointerDown + harvest.TractorMoveForward + harvest.MousePointerUp, false),
            ("RightArrowButton", null, true), ("LeftArrowButton", null, true), ("HandBrakeButton", null, true),
            ("BrakeButton", harvest.TractorMoveBackward, true), ("pause_btn", logic.pauseButton, true),
            ("camera_btn", logic.CameraChange_Method, true), ("Minus_Btn", null, false), ("Plus_Btn", null, false),
            ("HarvesterBtn", harvest.Harvest_Down_Method, false), ("WaterSplaterBtn", harvest.WaterSpray_Down_Method, false),
        };
        foreach (var (name, handler, rcc) in tutorialButtons)
        {
            // The buttons hang under Controls, so none of them can be found while Controls is
            // inactive.
            GameObject button = Obj(name, controls.transform);
            button.AddComponent<Image>();
            if (rcc)
            {
                // Where it is added, RCCUIController comes before TutorialScript, so it runs its
                // Awake, Start and Update first.
                button.AddComponent<RCCUIController>();
            }
            var tutorial = button.AddComponent<TutorialScript>();
            tutorial.tutorialBG_Obj = tutorialBG;
            tutorial.buttonsHelpLabel = labels;
            // Adding a null handler to the tutorial method yields only that method, so the arrow,
            // hand-brake, Minus and Plus buttons run just the tutorial's check; the others run
            // their handler first and then the check.
            button.AddComponent<Button>().onClick.AddListener(handler + tutorial.checkButtonPressed_Method);
        }

        GameObject dialog = Obj("DialogBox", canvas);
        foreach (string name in new[] { "GameOverText", "WinText", "PauseText" })
        {
            Obj(name, dialog.transform);
        }
        // Star1 to Star3 sit in the dialog box beside the end texts.
        logic.starObjArry = Many("Star", 3, dialog.transform);
        Btn("ResumeBtn", dialog.transform, logic.resumeBtn);
        Btn("NextButton", dialog.transform, logic.NextBtn);
        Btn("RestartBtn", dialog.transform, logic.replayBtn);
        Btn("MainMenuBtn", dialog.transform, logic.mainMenuBtn);
        Btn("HelpBtn", canvas, logic.showHelpScreen);
        Btn("HelpCloseBtn", Obj("HelpScreen", canvas).transform, logic.hideHelpScreen);
        // Btn returns the object, so the script holds the skip button itself.
        logic.skipeTrackVideoBtn = Btn("SkipTrackBtn", canvas, logic.Skipe_Track_Video_Method);
        GameObject fuelRunout = Obj("FuelRunout", canvas);
        fuelRunout.transform.localPosition = new Vector3(900, 0, 6.9f);
        Btn("WatchVideoBtn", fuelRunout.transform, logic.WatchVideo_To_GetTime);
        Btn("SkipVideoBtn", fuelRunout.transform, logic.Skip_RewardVideo_MEthod);
        // BuyFuelDiaLog has no buttons and sits at the same local position as FuelRunout.
        Obj("BuyFuelDiaLog", canvas).transform.localPosition = new Vector3(900, 0, 6.9f);
        logic.levelInfoDialog = Obj("LevelInfoDialog", canvas);
        logic.levelCompleteBarObj = Obj("LevelCompleteBar", canvas);
        // The inner bar starts with x scale 0.
        Obj("LevelProBar", logic.levelCompleteBarObj.transform).transform.localScale = new Vector3(0, 0.5f, 0);
        Obj("ResettingObject");
        Obj("DryPort");

        // The levels: only the current one is made active, with the field tiles that it counts.
        logic.gameLevelsArray = Many("Level", 10, null);
        // Level2 and Level5 get 341 plowfield tiles each.
        Tiles(logic.gameLevelsArray[1], "plowfield", 341, false);
        Tiles(logic.gameLevelsArray[2], "fieldwatering", 310, false);
        Tiles(logic.gameLevelsArray[3], "cornfield", 154, true);
        Tiles(logic.gameLevelsArray[4], "plowfield", 341, false);
        Tiles(logic.gameLevelsArray[5], "carrotfield", 356, true);

        // Scenery with behaviours of its own.
        Obj("Rotor").AddComponent<Rotate>();
        Obj("Windmill").AddComponent<RotateW>();
        GameObject toggle = Obj("ToggleTrigger");
        toggle.AddComponent<MeshRenderer>();
        toggle.AddComponent<BoxCollider>();
        toggle.AddComponent<ToggleObjectTrigger>();
        GameObject busStop = Obj("BusStop");
        busStop.AddComponent<BoxCollider>();
        busStop.AddComponent<HidePassenger>();
        Obj("Passenger", null, "passenger").AddComponent<BoxCollider>();
        GameObject target = Obj("Target");
        target.AddComponent<BoxCollider>();
        target.AddComponent<TargetOnTrigger>();
        GameObject sign = Obj("Signboard");
        sign.AddComponent<MeshRenderer>();
        // The new texture has a name, so Describe can show when the sign has taken it.
        sign.AddComponent<ChangeTexture>().texNew = new Texture { name = "SignTexture" };
        var walker = Obj("Walker").AddComponent<MovePopulation>();
        walker.destPoint = Obj("WalkerDest");
        // The destination is set in world space, ten units along x from the origin where the
        // walker starts.
        walker.destPoint.transform.position = new Vector3(10, 0, 0);
        walker.time = 5;
        Obj("LevelPins").AddComponent<LevelPins>();
        foreach (string name in new[] { "BankPin", "MallPin", "ParkPin", "PoliceStationPin" })
        {
            Obj(name);
        }
        Obj("FreeAds").AddComponent<FreeAds>();
        Obj("Main_Object").AddComponent<Main_Object>();
        Obj("Testing").AddComponent<Testing>();
        Obj("UIAllignemnt").AddComponent<UIAllignemntScript>();
        Obj("animation").AddComponent<animation>();
    }

    /// <summary>Every scene has the music object; BgSoundController keeps the first and drops doubles.</summary>
    static void Music()
    {
        GameObject music = Obj("BackGround");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<BgSoundController>();
    }

    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        // Without a tag argument, an object stays Untagged.
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        // Setting the parent keeps the world position, which is the origin for a new object, so
        // the local position is reset to move the child onto its parent; without this, a child of
        // an object at (300, -200, -10) would stay at the origin with local (-300, 200, 10).
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static GameObject[] Many(string prefix, int count, Transform parent)
    {
        // Names count from 1: Many("Lock", 3, c) makes Lock1, Lock2 and Lock3, with Lock1 at index
        // 0.
        return Enumerable.Range(1, count).Select(i => Obj(prefix + i, parent)).ToArray();
    }

    static GameObject Btn(string name, Transform parent, UnityAction handler)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        // Each button gets an Image and a Button whose onClick holds the one handler that Tap
        // invokes.
        go.AddComponent<Button>().onClick.AddListener(handler);
        return go;
    }

    static Transform Dialog(string name, Transform parent)
    {
        Transform dialog = Obj(name, parent).transform;
        // Only x and y shrink to zero; z stays 1.
        dialog.localScale = new Vector3(0, 0, 1);
        return dialog;
    }

    static void Sound(string name)
    {
        Obj(name).AddComponent<AudioSource>();
    }

    static GameObject Pedal(string name, float x, float z)
    {
        GameObject pedal = Obj(name);
        // With z - 10, a pedal lies at a lower z than anything at z 0 or more under the same x and
        // y, so Raycast picks the pedal.
        pedal.transform.position = new Vector3(x, -200, z - 10);
        pedal.AddComponent<BoxCollider>();
        return pedal;
    }

    /// <summary>Field tiles: shown once worked (plough, water) or hidden once harvested (corn, carrots).</summary>
    static void Tiles(GameObject level, string tag, int count, bool grown)
    {
        for (int i = 0; i < count; i++)
        {
            // Each tile is named and tagged with its field kind, so "enter Player cornfield 5"
            // hits five corn tiles, one frame apart.
            GameObject tile = Obj(tag, level.transform, tag);
            // Plowfield and fieldwatering tiles start unrendered; corn and carrot tiles start
            // rendered.
            tile.AddComponent<MeshRenderer>().enabled = grown;
            tile.AddComponent<BoxCollider>();
            // Only carrot tiles get Carrot and Leaves children, both rendered.
            if (tag == "carrotfield")
            {
                Obj("Carrot", tile.transform).AddComponent<MeshRenderer>();
                Obj("Leaves", tile.transform).AddComponent<MeshRenderer>();
            }
        }
    }
}
