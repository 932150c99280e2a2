/*
 * Plays the game through the start's command reader and checks the objects, scripts, sounds and
 * preferences that result: the level start and track view, fuel and its video reward, the work
 * tools, field progress and winning, pause, replay and next, camera views, help, the tutorial's
 * unlocking order, the fuel gauge and the pedals. Each test begins afresh from GameTest's
 * constructor, and most reach a level through Play(n), which opens career track n and skips its
 * track view. RunOutOfFuel is the shared setup that two tests start from.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// The local position that a shown dialog or panel reaches. Hidden ones are checked at x 900 or
    /// -900 instead.
    /// </summary>
    static Vector3 OnScreen = new Vector3(0, 0, 6);

    [Fact]
    public void LevelStart_TrackViewThenLevelInfo_HelpOnLevel2_OneLevelActive_StartPose()
    {
        // Opens tracks up to 3, so that Track2 now and Track3 at the end can be tapped.
        // SkipTrackBtn is not tapped, so the track view plays out.
        PlayerPrefs.SetInt("trackcounter", 3);
        Run("tap RaceBtn", "wait 0.1", "tap Track2", "wait 5");
        // During the track view the gameplay canvas sits 1200 to the side. After the further 20
        // seconds it must be back at zero.
        Assert.Equal(new Vector3(1200, 0, 0), Obj("GamePLayCanvasItem").transform.localPosition);
        Assert.True(Obj("AnimationCamera").activeSelf);
        Assert.False(Obj("MainCamera").activeSelf);
        Assert.True(Obj("SkipTrackBtn").activeSelf);
        Assert.True(Obj("HelpScreen").activeSelf);
        // Exactly one level object may be active, the one for the chosen track.
        for (int level = 1; level <= 10; level++)
        {
            Assert.Equal(level == 2, Obj("Level" + level).activeSelf);
        }
        Run("wait 20");
        Assert.Equal(Vector3.zero, Obj("GamePLayCanvasItem").transform.localPosition);
        Assert.True(Obj("LevelInfoDialog").activeSelf);
        Run("wait 4");
        Assert.False(Obj("LevelInfoDialog").activeSelf);
        // Restart puts the player back at level 2's start, the origin. Track 3 must start from a
        // pose of its own.
        Run("tap RestartBtn", "wait 0.1");
        Assert.Equal(Vector3.zero, Obj("Player").transform.localPosition);
        Run("tap MainMenuBtn", "wait 0.1", "tap RaceBtn", "wait 0.1", "tap Track3", "wait 5");
        Assert.Equal(new Vector3(1532f, 236.8f, 1999f), Obj("Player").transform.localPosition);
    }

    [Fact]
    public void SkipTrackView_PutsCameraAndCanvasBack()
    {
        // Play taps SkipTrackBtn, so these asserts check what the skip restores.
        Play(1);
        Assert.True(Obj("MainCamera").activeSelf);
        Assert.False(Obj("AnimationCamera").activeSelf);
        Assert.False(Obj("SkipTrackBtn").activeSelf);
        Assert.Equal(Vector3.zero, Obj("GamePLayCanvasItem").transform.localPosition);
    }

    /// <summary>
    /// The car is given speed so that fuel runs out while moving. After 211 seconds the timer must
    /// be under 30 with the low-fuel sound on, and the further 30 seconds end the fuel, so callers
    /// start from the fuel-out state.
    /// </summary>
    void RunOutOfFuel()
    {
        Play(1);
        Obj("Player").GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
        Run("wait 211");
        Assert.True(GameManager.Instance.timerTime < 30);
        Assert.True(Obj("FuelSound").GetComponent<AudioSource>().isPlaying);
        Run("wait 30");
    }

    [Fact]
    public void Fuel_RunsDown_LowFuelSound_AtZeroBrakesAndShowsFuelOut()
    {
        RunOutOfFuel();
        Assert.Equal(OnScreen, Obj("FuelRunout").transform.localPosition);
        // The controls are moved off to world x 900 while fuel is out.
        Assert.Equal(new Vector3(900, 20, 0), Obj("Controls").transform.position);
        // A speed under 0.1 shows the car was braked from the 10 it was given.
        Assert.True(Obj("Player").GetComponent<Rigidbody>().velocity.x < 0.1f);
    }

    [Fact]
    public void WatchVideo_AddsHundred_FuelOutGoes_ControlsComeBack()
    {
        RunOutOfFuel();
        Run("tap WatchVideoBtn", "wait 0.1");
        Assert.Contains("ConsoliAds.ShowRewardedVideo(5)", Printed());
        // Fuel is near zero when the video is watched. Adding 100 and then losing up to 0.1 s of
        // the wait leaves the timer between 99 and 100.
        Assert.InRange(GameManager.Instance.timerTime, 99f, 100f);
        Assert.Equal(900, Obj("FuelRunout").transform.localPosition.x);
        // The controls come back to local (0,20,0), the same height they had while parked at x
        // 900.
        Assert.Equal(new Vector3(0, 20, 0), Obj("Controls").transform.localPosition);
    }

    [Fact]
    public void SkipVideo_ShowsGameOver()
    {
        // SkipVideoBtn is tapped without running out of fuel, and game over must still be shown.
        Play(1);
        Run("tap SkipVideoBtn");
        Assert.Equal(OnScreen, Obj("DialogBox").transform.localPosition);
        Assert.True(Obj("GameOverText").activeSelf);
        Assert.False(Obj("WinText").activeSelf);
        Assert.True(Obj("GameOverSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void HarvesterAndSpray_ToggleSpritesSoundsBladesAndSpray()
    {
        Play(2);
        Run("tap HarvesterBtn", "wait 0.1");
        Assert.Equal("HarvestOn", Obj("HarvesterBtn").GetComponent<Image>().sprite.name);
        Assert.True(Obj("CropCuttorSound").GetComponent<AudioSource>().isPlaying);
        // After 0.1 s the blades must have turned away from 0 about z.
        Assert.NotEqual(0, Obj("HarvesterBlades").transform.localEulerAngles.z);
        Run("tap HarvesterBtn", "tap WaterSplaterBtn");
        Assert.Equal("HarvestOff", Obj("HarvesterBtn").GetComponent<Image>().sprite.name);
        Assert.False(Obj("CropCuttorSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Obj("WaterSpray").activeSelf);
        Assert.Equal("WaterOn", Obj("WaterSplaterBtn").GetComponent<Image>().sprite.name);
        Assert.True(Obj("WateringSound").GetComponent<AudioSource>().isPlaying);
        Run("tap WaterSplaterBtn");
        Assert.False(Obj("WaterSpray").activeSelf);
        Assert.False(Obj("WateringSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FieldWork_CountsTilesOnlyMovingForward_TheCountCompletesTheLevel()
    {
        Play(2);
        Slider progress = Obj("LevelProgressSlider").GetComponent<Slider>();
        // The 5 tiles before gas and the 5 after braking are not counted, and the 300 driven
        // forward are: 0 + 300 + 0 = 300.
        Run("enter Player plowfield 5", "tap GasButton", "enter Player plowfield 300", "tap BrakeButton", "enter Player plowfield 5");
        Assert.Equal(300, progress.value);
        Run("tap GasButton", "enter Player plowfield 100");
        // 300 + 100 would be 400, but the count stops at 341, the same total that WinLevel2
        // ploughs to win level 2.
        Assert.Equal(341, progress.value);
        Run("wait 1.1");
        Assert.True(Obj("LevelCompleteBar").activeSelf);
    }

    [Fact]
    public void Win_BarThenDialogWithStars_UnlocksNextTrack_SetsTruckcounter_StopsWorkSounds()
    {
        Play(2);
        // Watering is switched on before the win so the test can check that winning stops it.
        Run("tap WaterSplaterBtn", "tap GasButton", "enter Player plowfield 341", "wait 10");
        Assert.False(Obj("WateringSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(OnScreen, Obj("DialogBox").transform.localPosition);
        Assert.True(Obj("WinText").activeSelf);
        Assert.True(Obj("NextButton").activeSelf);
        Assert.True(Obj("Star3").activeSelf);
        // Winning track 2 opens track 3. truckcounter is a separate key from trackcounter, and
        // winning sets it to 1.
        Assert.Equal(3, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(1, PlayerPrefs.GetInt("truckcounter"));
    }

    [Fact]
    public void Pause_StopsTheGameUntilResume()
    {
        Play(2);
        Run("tap pause_btn");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(OnScreen, Obj("DialogBox").transform.localPosition);
        Assert.True(Obj("PauseText").activeSelf);
        Run("tap ResumeBtn");
        Assert.Equal(1, Time.timeScale);
        // Resume parks the dialog at x -900, not at the 900 used elsewhere.
        Assert.Equal(-900, Obj("DialogBox").transform.localPosition.x);
    }

    [Fact]
    public void ReplayNextMenu_ReplayTheLevelPlayed_NextOpensTheNext_MenuReturns()
    {
        WinLevel2();
        Run("tap RestartBtn", "wait 0.1");
        Assert.Equal(2, GameManager.Instance.currentLevel);
        Assert.True(Obj("Level2").activeSelf);
        // The replay shows the track view again, so it must be skipped before this win, and Next
        // then opens level 3.
        Run("tap SkipTrackBtn", "tap GasButton", "enter Player plowfield 341", "wait 10", "tap NextButton", "wait 0.1");
        Assert.True(Obj("Level3").activeSelf);
        Run("tap MainMenuBtn", "wait 0.1");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void Camera_CyclesTheFourViews()
    {
        Play(2);
        for (int tap = 1; tap <= 4; tap++)
        {
            Run("tap camera_btn");
            for (int view = 1; view <= 4; view++)
            {
                // After tap n, view n % 4 + 1 is the only one active. Tap 1 gives view 2, and tap
                // 4 wraps to view 1.
                Assert.Equal(view == tap % 4 + 1, Obj("TractorView" + view).activeSelf);
            }
        }
    }

    [Fact]
    public void HelpInGame_StopsTheClockWhileOpen()
    {
        Play(1);
        float before = GameManager.Instance.timerTime;
        // The timer must not move during the 2 seconds that help is open, and it must fall during
        // the 1 second after it closes.
        Run("tap HelpBtn", "wait 2");
        Assert.Equal(OnScreen, Obj("HelpScreen").transform.localPosition);
        Assert.Equal(before, GameManager.Instance.timerTime);
        Run("tap HelpCloseBtn", "wait 1");
        Assert.Equal(-900, Obj("HelpScreen").transform.localPosition.x);
        Assert.True(GameManager.Instance.timerTime < before);
    }

    [Fact]
    public void Tutorial_EachControlUnlocksThreeSecondsAfterTheLast_NinthStepWins()
    {
        Play(1);
        // The tutorial's order. The first tap is on GasButton, and every other control starts
        // locked.
        string[] steps = { "GasButton", "RightArrowButton", "LeftArrowButton", "HandBrakeButton", "BrakeButton", "pause_btn", "camera_btn", "Minus_Btn", "Plus_Btn" };
        Assert.False(Obj("RightArrowButton").GetComponent<Button>().enabled);
        Assert.False(Obj("RightArrowButton").GetComponent<RCCUIController>().enabled);
        for (int step = 0; step < 9; step++)
        {
            // ResumeBtn follows each tap because pause_btn stops the game until Resume. The 2.9 s
            // wait and the 0.1 s wait after it show that the next control unlocks at 3 seconds and
            // not before.
            Run("tap " + steps[step], "tap ResumeBtn", "wait 2.9");
            if (step < 8)
            {
                Assert.False(Obj(steps[step + 1]).GetComponent<Button>().enabled);
                Run("wait 0.1");
                Assert.True(Obj(steps[step + 1]).GetComponent<Button>().enabled);
                // The help label moves on with each step: label step+2 shows and label step+1
                // hides.
                Assert.True(Obj("HelpLabel" + (step + 2)).activeSelf);
                Assert.False(Obj("HelpLabel" + (step + 1)).activeSelf);
            }
        }
        // After the ninth control the level is won within 8 seconds, which opens track 2.
        Run("wait 8");
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void FuelGauge_ShowsTheTimer()
    {
        Play(1);
        Slider gauge = Obj("FuelSlider").GetComponent<Slider>();
        Assert.Equal(220, gauge.maxValue);
        Run("wait 30");
        // The gauge's value equals the timer after 30 seconds of play.
        Assert.Equal(GameManager.Instance.timerTime, gauge.value);
    }

    [Fact]
    public void Pedals_GasDrivesRearWheels_BreakBrakesAll_GearReverses_IdlePitchRises()
    {
        Run("tap FreeModeBtn", "wait 0.1", "tap StartDriveBtn", "wait 2", "touch Gas began", "wait 0.5");
        var wheels = Script<CarController>().wheels;
        // With rear drive the gas gives 39 to the wheels at index 2 and 3, and 0 to the front one
        // at index 0.
        Assert.Equal(39, wheels[2].GetComponent<WheelCollider>().motorTorque);
        Assert.Equal(39, wheels[3].GetComponent<WheelCollider>().motorTorque);
        Assert.Equal(0, wheels[0].GetComponent<WheelCollider>().motorTorque);
        Run("show Player");
        // "show Player" prints the engine state, and the idle pitch must have risen to at least
        // 1.2 after half a second of gas.
        Assert.Matches(@"pitch=1\.[2-9]", Printed());
        Assert.False(Obj("BrakeLights").activeSelf);
        Run("touch Gas ended", "touch Break began", "wait 0.1");
        foreach (Transform wheel in wheels)
        {
            // Brake torque must be 0.09 on every wheel, to three places.
            Assert.Equal(0.09f, wheel.GetComponent<WheelCollider>().brakeTorque, 3);
        }
        Assert.True(Obj("BrakeLights").activeSelf);
        // A began and ended touch on Gearlevel flips the gear, and gas must then give -39 to the
        // rear wheel.
        Run("touch Break ended", "touch Gearlevel began", "touch Gearlevel ended", "touch Gas began", "wait 0.1");
        Assert.False(Script<CarController>().isForwardGear);
        Assert.True(Obj("Gearlevel").GetComponent<Animation>().IsPlaying("GearDownAnimation"));
        Assert.Equal(-39, wheels[3].GetComponent<WheelCollider>().motorTorque);
        // With four-wheel drive set before the restart, the front wheel gets 39 too. The wheels
        // are fetched again because the restart makes a new car.
        PlayerPrefs.SetInt("fourwheeldrive", 1);
        Run("touch Gas ended", "tap pause_btn", "tap RestartBtn", "wait 0.1", "tap StartDriveBtn", "wait 2", "touch Gas began", "wait 1");
        wheels = Script<CarController>().wheels;
        Assert.Equal(39, wheels[0].GetComponent<WheelCollider>().motorTorque);
        Run("touch Break began");
        foreach (Transform wheel in wheels)
        {
            // Braking must take the motor torque off every wheel.
            Assert.Equal(0, wheel.GetComponent<WheelCollider>().motorTorque);
        }
    }
}
