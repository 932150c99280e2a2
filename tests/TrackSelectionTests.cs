/*
 * Checks track selection: locks follow the saved trackcounter, an open track shows a storyboard
 * and loads gameplay after about five seconds, a locked track does nothing, and Back or Escape
 * return to the menu.
 */
using UnityEngine;
using Xunit;

public class TrackSelectionTests : GameTest
{
    [Fact]
    public void Locks_ShowAboveTrackcounter_AndAnInterstitialIsAsked()
    {
        PlayerPrefs.SetInt("trackcounter", 3);
        Run("tap RaceBtn", "wait 0.1");
        for (int track = 1; track <= 10; track++)
        {
            // With trackcounter 3, tracks 1 to 3 are open and 4 to 10 locked.
            Assert.Equal(track > 3, Obj("Lock" + track).activeSelf);
        }
        Assert.Contains("ConsoliAds.ShowInterstitial(1)", Printed());
    }

    [Fact]
    public void Select_OpenTrackLoadsItsLevelAfterFiveSeconds_LockedDoesNothing_BackReturns()
    {
        // Track2 is locked at the default counter, so tapping it shows no loading screen.
        Run("tap RaceBtn", "wait 0.1", "tap Track2");
        Assert.False(Obj("BackLoading").activeSelf);
        Run("tap Track1");
        Assert.True(Obj("BackLoading").activeSelf);
        Assert.True(Obj("StoryBoard1").activeSelf);
        // The load must not happen by 4.9 s but must happen by 5.1 s.
        Run("wait 4.9");
        Assert.Equal("TrackSelection", Scene());
        Run("wait 0.2");
        Assert.Equal("GamePlay", Scene());
        Assert.Equal(1, GameManager.Instance.currentLevel);
        Run("tap MainMenuBtn", "wait 0.1", "tap RaceBtn", "wait 0.1", "tap BackBtn", "wait 0.1");
        Assert.Equal("MainMenu", Scene());
        Run("tap RaceBtn", "wait 0.1", "key Escape");
        Assert.Equal("MainMenu", Scene());
    }
}
