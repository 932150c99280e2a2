// Stand-in for the ConsoliAds ad service's plug-in: not rebuilt. It shows no ad and prints each call
// on one line, so that a run shows what was asked. The support address and the two page addresses
// are settings that the start fills in. Its rewarded video counts as watched to the end at once, and
// then it calls onRewardedVideoCompleted, as the service tells the game.
using System;

public class ConsoliAds
{
    internal static ConsoliAds instance;

    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    public string supportEmail;
    public string moreFunPage;
    public string rateUsPage;

    public event Action onRewardedVideoCompleted;

    public void ShowBanner(int sceneIndex) { Print("ShowBanner(" + sceneIndex + ")"); }
    public void HideBanner() { Print("HideBanner()"); }
    public void ShowInterstitial(int sceneIndex) { Print("ShowInterstitial(" + sceneIndex + ")"); }
    public void ShowRewardedVideo(int sceneIndex)
    {
        Print("ShowRewardedVideo(" + sceneIndex + ")");
        onRewardedVideoCompleted?.Invoke();
    }
    public void LogScreen(string screen) { Print("LogScreen(" + screen + ")"); }

    public void LogEvent(string category, string scene, string action, int value)
    {
        Print("LogEvent(" + string.Join(", ", category, scene, action, value) + ")");
    }

    public string MoreFunURL() { return moreFunPage; }
    public string RateUsURL() { return rateUsPage; }

    static void Print(string call)
    {
        Console.WriteLine("ConsoliAds." + call);
    }
}
