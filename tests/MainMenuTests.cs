/*
 * Drives the main menu through scripted taps, key presses and waits, then checks the scene name,
 * object state, saved prefs and the printed log. Printed returns only the output since its last
 * call, which is why the ShowBanner check after removing ads can come out clean. Revisit counts as
 * one menu visit, so tests that call it twice after launch reach the third visit, where the rating
 * dialog appears.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    /// <summary>
    /// Dialogs are checked by scale: Shown is full size and Hidden collapses x and y while keeping
    /// z at 1.
    /// </summary>
    static Vector3 Shown = new Vector3(1, 1, 1), Hidden = new Vector3(0, 0, 1);

    /// <summary>
    /// The round trip through track selection reloads the main menu, counting as one more visit.
    /// </summary>
    void Revisit()
    {
        Run("tap RaceBtn", "wait 0.1", "tap BackBtn", "wait 0.1");
    }

    [Fact]
    public void Launch_StoresDefaults_KeepsOneMusic_AsksForAds_RatesEveryThirdVisit()
    {
        Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
        Assert.False(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads", true));
        string printed = Printed();
        Assert.Contains("ConsoliAds.ShowBanner(0)", printed);
        Assert.Contains("ConsoliAds.ShowInterstitial(0)", printed);
        Assert.Contains("ConsoliAds.LogScreen(MainMenu Screen)", printed);
        GameObject music = GameObject.Find("BackGround");
        // The music object found before the trip must be the same instance afterwards, and only
        // one BgSoundController may exist, so the returning menu keeps the first player rather
        // than adding a second one.
        Revisit();
        Assert.Same(music, GameObject.Find("BackGround"));
        Assert.Single(Object.FindObjectsOfType<BgSoundController>());
        Run("wait 1");
        // Launch is visit 1 and the first Revisit is visit 2, so no rating prompt yet; the second
        // Revisit below makes visit 3 and the dialog must grow to full size.
        Assert.Equal(Hidden, Obj("RateUsBackDialog").transform.localScale);
        Revisit();
        Run("wait 1");
        Assert.Equal(Shown, Obj("RateUsBackDialog").transform.localScale);
    }

    [Fact]
    public void Race_OpensTrackSelectionOnce()
    {
        // The second tap comes before any wait, and the log must hold "Enter in Game Mode" just
        // once.
        Run("tap RaceBtn", "tap RaceBtn", "wait 0.1");
        Assert.Equal("TrackSelection", Scene());
        Assert.Single(Regex.Matches(Printed(), "Enter in Game Mode"));
    }

    [Fact]
    public void Modes_FreeModeHasNoFuelCountdown_CareerModeOpensTrackSelection()
    {
        Run("tap FreeModeBtn", "wait 0.1", "tap SkipTrackBtn", "wait 2");
        Assert.Equal("GamePlay", Scene());
        Assert.True(GameManager.Instance.gameFreeMode);
        // Free mode is expected to start with a 240-second timer.
        Assert.Equal(240f, GameManager.Instance.timerTime);
        Run("tap MainMenuBtn", "wait 0.1", "tap CareerModeBtn", "wait 0.1");
        Assert.Equal("TrackSelection", Scene());
        Assert.False(GameManager.Instance.gameFreeMode);
    }

    [Fact]
    public void Help_BlocksTheMenuWhileOpen()
    {
        Run("tap HelpBtn");
        Assert.True(Obj("HelpScreen").activeSelf);
        // While help is open, neither Race nor MoreGames may act: the scene stays MainMenu and no
        // URL is opened.
        Run("tap RaceBtn", "tap MoreGamesBtn", "wait 0.1");
        Assert.Equal("MainMenu", Scene());
        Assert.DoesNotContain("OpenURL", Printed());
        Run("tap HelpCloseBtn");
        Assert.False(Obj("HelpScreen").activeSelf);
    }

    [Fact]
    public void Exit_BackKeyOpensDialog_NoCloses_YesQuits()
    {
        Run("key Escape", "wait 1");
        Assert.Equal(Shown, Obj("ExitBackDialog").transform.localScale);
        Run("tap NoBtn", "wait 1");
        Assert.Equal(Hidden, Obj("ExitBackDialog").transform.localScale);
        // Once YesBtn quits, Run is expected to report false, and the log must hold "Quit".
        Assert.False(Run("key Escape", "tap YesBtn"));
        Assert.Contains("Quit", Printed());
    }

    [Fact]
    public void Rating_RateStoresAndOpensTheStoreOnce_HideCloses_EmailOpensMailto()
    {
        // Two revisits after launch reach visit 3, where the rating dialog is up to be tapped.
        Revisit();
        Revisit();
        Run("tap RateBtn", "wait 1");
        Assert.Equal(Hidden, Obj("RateUsBackDialog").transform.localScale);
        // RatingDate must be stored as a string value.
        Assert.IsType<string>(PlayerPrefs.values["RatingDate"]);
        string printed = Printed();
        Assert.Single(Regex.Matches(printed, "OpenURL https://example.com/store"));
        Assert.Single(Regex.Matches(printed, "RateUs, 0"));
        // After rating, visits still count: this trip is visit 4 and the two Revisits below make
        // visit 6, where the dialog must show again.
        Run("tap RaceBtn", "wait 0.1");
        Assert.Equal("TrackSelection", Scene());
        Run("tap BackBtn", "wait 0.1");
        Revisit();
        Revisit();
        Run("wait 1");
        Assert.Equal(Shown, Obj("RateUsBackDialog").transform.localScale);
        Run("tap RateCloseBtn", "wait 1");
        Assert.Equal(Hidden, Obj("RateUsBackDialog").transform.localScale);
        // Earlier output is discarded so the next check counts only what the exit and email steps
        // print, and they must open the store exactly once.
        Printed();
        Run("key Escape", "tap ExitRateBtn", "tap EmailBtn");
        printed = Printed();
        Assert.Single(Regex.Matches(printed, "OpenURL https://example.com/store"));
        Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=\n", printed);
    }

    [Fact]
    public void MoreGames_OpensThePage()
    {
        Run("tap MoreGamesBtn");
        Assert.Contains("OpenURL https://example.com/more-games", Printed());
    }

    [Fact]
    public void RemoveAds_PurchaseCallbackStopsMenuAndSelectionAds()
    {
        Run("tap RemoveAdsBtn");
        Assert.Contains("LogEvent(ButtonClick, MainMenuScene, RemoveAdsBtn, 0)", Printed());
        // The purchase callback is called directly; it must set the remove-ads flag and hide the
        // banner at once.
        Script<MainMenuScript>().remove_ads();
        Assert.True(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
        Assert.Contains("ConsoliAds.HideBanner()", Printed());
        // The trip passes through both track selection and the main menu, so neither scene may
        // show a banner or interstitial afterwards.
        Revisit();
        string printed = Printed();
        Assert.DoesNotContain("ShowBanner", printed);
        Assert.DoesNotContain("ShowInterstitial", printed);
    }

    [Fact]
    public void OtherButtons_UpdateScreenMoves_RestoreLogs_ModeScreenReenables_ExitLogs()
    {
        // The update screen is expected to slide to x = -8 within a second.
        Run("tap UpdateCloseBtn", "wait 1");
        Assert.Equal(new Vector3(-8, 0, 0), Obj("NewUpdate").transform.localPosition);
        Assert.False(Obj("Restore_Btn").activeSelf);
        Script<MainMenuScript>().RestoreBtnUp();
        // Sending the app to the background must log the exit event.
        Run("background");
        string printed = Printed();
        Assert.Contains("LogEvent(ButtonClick, MainMenuScene, Restore_Btn, 0)", printed);
        Assert.Contains("LogEvent(ExitGame, MainMenuScene, Game is Exit, 0)", printed);
        // Help blocks the menu; closing the mode screen must re-enable it so Race works again.
        Run("tap HelpBtn", "tap ModeCloseBtn", "tap RaceBtn", "wait 0.1");
        Assert.Equal("TrackSelection", Scene());
    }
}
