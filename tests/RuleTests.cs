/*
 * Plays career levels by feeding scripted trigger entries into field tiles and checks stars, win
 * and progress bars, saved counters, pause, pedal input and the tutorial. Play starts a given
 * level; the field steps enter the player into a named trigger a given number of times. Saved
 * values such as trackcounter, fourwheeldrive and steering are set before play to choose the case.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// Counts how many of Star1, Star2 and Star3 are active, giving 0 to 3.
    /// </summary>
    static int Stars()
    {
        return Enumerable.Range(1, 3).Count(i => Obj("Star" + i).activeSelf);
    }

    /// <summary>
    /// The longer the wait before the gas is pressed, the less fuel remains at the win: 185 s
    /// leaves two stars, 210 s one and 225 s none.
    /// </summary>
    [Theory]
    [InlineData(185, 2)]
    [InlineData(210, 1)]
    [InlineData(225, 0)]
    public void Stars_FollowTheFuelLeftAtTheWin(int secondsBeforeWork, int stars)
    {
        Play(2);
        Run("wait " + secondsBeforeWork, "tap GasButton", "enter Player plowfield 341", "wait 10");
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal(stars, Stars());
    }

    [Fact]
    public void Watering_CountsOnlyWithTheSprayOn_AndMovesNoBar()
    {
        Play(3);
        // Ten entries before the spray is on must not count: 309 entries with it on fall short,
        // and the single extra entry below, making 310, completes the bar.
        Run("tap GasButton", "enter Player fieldwatering 10", "tap WaterSplaterBtn", "enter Player fieldwatering 309", "wait 1.1");
        Assert.False(Obj("LevelCompleteBar").activeSelf);
        Run("enter Player fieldwatering", "wait 1.1");
        Assert.True(Obj("LevelCompleteBar").activeSelf);
        // Watering completes without moving the progress slider, which stays at 0.
        Assert.Equal(0, Obj("LevelProgressSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void Corn_CountsOnlyWithTheHarvesterOn_Level4WinSetsTruckcounter2()
    {
        Play(4);
        // The first ten entries come before the harvester is on; 154 with it on are enough to win.
        Run("tap GasButton", "enter Player cornfield 10", "tap HarvesterBtn", "enter Player cornfield 154", "wait 10");
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("truckcounter"));
        // Winning level 4 sets trackcounter to 5, one past the level.
        Assert.Equal(5, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void Carrots_CompleteSixteenShort_NoNextButtonAfterLevel6()
    {
        Play(6);
        // 339 carrot entries are not enough; the 340th, below, wins.
        Run("tap GasButton", "tap HarvesterBtn", "enter Player carrotfield 339", "wait 1.1");
        Assert.False(Obj("LevelCompleteBar").activeSelf);
        GameObject tile = Obj("carrotfield");
        // An entered carrot tile hides its first child's mesh and turns off its collider.
        Assert.False(tile.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
        Assert.False(tile.GetComponent<BoxCollider>().enabled);
        Run("enter Player carrotfield", "wait 10");
        Assert.True(Obj("WinText").activeSelf);
        Assert.False(Obj("NextButton").activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void Trackcounter_StaysWhenAnEarlierLevelIsWon()
    {
        // With trackcounter already at 5, winning level 2 must leave it unchanged rather than
        // lowering it.
        PlayerPrefs.SetInt("trackcounter", 5);
        WinLevel2();
        Assert.Equal(5, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void Pause_IgnoredAfterGameOver_ReplayWithoutAWinKeepsTheLevel()
    {
        Play(3);
        Run("tap pause_btn", "tap RestartBtn", "wait 0.1");
        // Restarting from pause keeps level 3 and resets the time scale to 1.
        Assert.Equal(3, GameManager.Instance.currentLevel);
        Assert.Equal(1, Time.timeScale);
        Run("tap SkipTrackBtn", "tap SkipVideoBtn", "tap pause_btn");
        Assert.False(GameManager.Instance.pauseG);
        Assert.False(Obj("PauseText").activeSelf);
    }

    [Fact]
    public void Pedals_FourWheelDrive_TiltSteering_NothingBeforeTheStart()
    {
        PlayerPrefs.SetInt("fourwheeldrive", 1);
        PlayerPrefs.SetInt("steering", 1);
        Run("tap FreeModeBtn", "wait 0.1", "wait 2", "touch Gas began", "wait 0.1");
        var wheels = Script<CarController>().wheels.Select(w => w.GetComponent<WheelCollider>()).ToArray();
        // Before StartDriveBtn, pressing gas gives no torque even with four-wheel drive on.
        Assert.Equal(0, wheels[3].motorTorque);
        // Gas is released and pressed again after the start so the press counts; a tilt of 0.5
        // must give a 10-degree steer angle, and all four wheels get 39 torque.
        Run("tap StartDriveBtn", "tilt 0.5", "touch Gas ended", "touch Gas began", "wait 0.1");
        Assert.All(wheels, w => Assert.Equal(39, w.motorTorque));
        Assert.Equal(10, wheels[0].steerAngle);
        // With tilt steering off, the steer field set directly is copied into the wheel's steer
        // angle.
        PlayerPrefs.SetInt("steering", 0);
        Script<CarController>().steer = 5;
        Run("wait 0.1");
        Assert.Equal(5, wheels[1].steerAngle);
    }

    [Fact]
    public void Pedals_InTheEditorAMousePressOnGasDrives()
    {
        // In the editor the gas is pressed by holding the mouse over the Gas object instead of
        // touch.
        Application.platform = RuntimePlatform.WindowsEditor;
        Run("tap FreeModeBtn", "wait 0.1", "tap StartDriveBtn");
        Input.mousePosition = Obj("Gas").transform.position;
        Input.mouseHeld = true;
        Run("wait 0.1");
        Assert.Equal(39, Script<CarController>().wheels[2].GetComponent<WheelCollider>().motorTorque);
    }

    [Fact]
    public void Tutorial_AButtonAdvancesOnce_OtherLevelsHaveNoTutorial()
    {
        Play(1);
        // The second tap comes before the 3-second wait and is not counted, so three taps advance
        // the tutorial count to 2.
        Run("tap GasButton", "tap GasButton", "wait 3", "tap GasButton", "wait 3");
        Assert.Equal(2, TutorialScript.countButton);
        Assert.False(Obj("LeftArrowButton").GetComponent<Button>().enabled);
        Run("tap MainMenuBtn", "wait 0.1");
        Play(2);
        Assert.False(Obj("TutorialBG").activeSelf);
        Assert.True(Obj("RightArrowButton").GetComponent<Button>().enabled);
    }
}
