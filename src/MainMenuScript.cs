/*
 * Runs the main menu. Start hides the help and restore controls, counts visits to show the rating
 * dialog every third time, and shows ads unless the ad-free flag is set. Button handlers play a
 * click, log an event, then load a scene, open a link or quit. isMainMenuEnable is the shared
 * guard: showing a dialog clears it so the gated buttons ignore input, and closing one sets it
 * again. Dialogs are shown and hidden by scale tweens rather than by activation.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{

    private GameObject helpScreen;
    private GameObject ExitDialog;
    private bool isMainMenuEnable;
    private GameObject RateUs;
    private GameObject ModeSelect;
    private GameObject mainMenuObj;
    private int animationIndex;
  
    void Start()
    {
        GameManager.Instance.gameFreeMode = false;
        // Find sees only active objects, so these must start active in the scene; helpScreen is
        // hidden only after its reference is kept, so it can be shown again later.
        GameObject.Find("Restore_Btn").SetActive(false);
        mainMenuObj = GameObject.Find("MainObject");
        helpScreen = GameObject.Find("HelpScreen");
        helpScreen.SetActive(false);
        ExitDialog = GameObject.Find("ExitBackDialog");
        RateUs = GameObject.Find("RateUsBackDialog");
        isMainMenuEnable = true;

        int ratingdialog = PlayerPrefs.GetInt("rating_dialog", 0);

        // The counter goes up on every Start. With a first value of 0 it reads 1, 2, 3, so the
        // dialog appears on the third, sixth and later multiples of three.
        PlayerPrefs.SetInt("rating_dialog", ratingdialog+1);


        if (PlayerPrefs.GetInt("rating_dialog", 0) % 3 == 0)
        {
            DialogBox_Scaling_Method(RateUs, 1.0f, 1.0f);
            isMainMenuEnable = false;
        }

        if (!PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads")) {

            ConsoliAds.Instance.HideBanner();
            ConsoliAds.Instance.ShowBanner(0);
            ConsoliAds.Instance.ShowInterstitial(0);
            Debug.Log(" ****************** Main Menu ShowSequence(0) *********************");

        }


        ConsoliAds.Instance.LogScreen("MainMenu Screen");
        



    }

    void Update()
    {

        // Both values are global, so resetting them each frame undoes any pause or time scale left
        // set when another scene loaded this menu.
        AudioListener.pause = false;
        Time.timeScale = 1.0f;
		if(Application.platform == RuntimePlatform.Android)
		{

			// GetKey is true on every frame the key is held, so this runs once per held frame.
			if(Input.GetKey(KeyCode.Escape))
			{
				Debug.Log("Exeit button active");

               DialogBox_Scaling_Method(ExitDialog, 1.0f, 1.0f);
               isMainMenuEnable = false;


			}

		}
    }

    public void hideRateUs()
    {


        ONClick_Sound();
        DialogBox_Scaling_Method(RateUs, 0.0f, 0.0f);
        isMainMenuEnable = true;
    }

    public void RaceBtnUp()
    {

        // Ignored while a dialog or the help screen is open.
        if (isMainMenuEnable)
        {

            ONClick_Sound();

            isMainMenuEnable = false;
            GameManager.Instance.trackViewStatus = true;
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RaceButtonUp", 0);

            Debug.Log("Enter in Game Mode");
            Application.LoadLevel(1);


        }

    }

    public void SelectModeUp(int mode)
    {

        GameManager.Instance.selectedMode = mode;



        // Mode 1 sets free mode and loads build index 2; mode 2 clears it and loads index 1. Any
        // other value only stores selectedMode, and this handler ignores isMainMenuEnable.
        if (mode == 1)
        {
            GameManager.Instance.gameFreeMode = true;
            Debug.Log("Enter in Zero Mode...................");
            Application.LoadLevel(2);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "FreeModeSelect", 0);



        }
        else if (mode == 2)
        {

            ONClick_Sound();
            Debug.Log("Enter in One Mode...................");
            GameManager.Instance.gameFreeMode = false;
            Application.LoadLevel(1);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "CareerModeSelect", 0);
        }

    }

    public void HelpBtnUp()
    {

        if (isMainMenuEnable)
        {
            ONClick_Sound();

            isMainMenuEnable = false;

            helpScreen.SetActive(true);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "HelpButtonUp", 0);
        }

    }

    public void HideHelpScreen()
    {

        ONClick_Sound();

        isMainMenuEnable = true;
        helpScreen.SetActive(false);

    }

    public void HideModeScreen()
    {

        isMainMenuEnable = true;

    }

    public void YesButtonUp()
    {

        ONClick_Sound();

        Application.Quit();

    }

    public void NoButtonUp()
    {

        ONClick_Sound();


        DialogBox_Scaling_Method(ExitDialog, 0.0f, 0.0f);
        isMainMenuEnable = true;


    }
    public void HideUpdateScreen()
    {

        ONClick_Sound();

        // Slides the object named NewUpdate to local x = -8 over one second.
        animateDialog(GameObject.Find("NewUpdate"), new Vector3(-8f, 0, 0));
        isMainMenuEnable = true;
    }


    public void SendEmail()
    {

        ONClick_Sound();
        isMainMenuEnable = true;
        DialogBox_Scaling_Method(RateUs, 0.0f, 0.0f);
        string email = ConsoliAds.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

    }

    string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as '+', which mail clients do not read as spaces in a mailto
        // link, so "a b" becomes "a+b" and then "a%20b". A literal plus has already become %2B, so
        // the Replace does not touch it.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void MoreFun()
    {
        if (isMainMenuEnable)
        {
            ONClick_Sound();

            Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "More fun", 0);
        }
    }

    /// <summary>
    /// val 0 closes the rating dialog and val 1 the exit dialog; either stores the rating date and
    /// opens the store page once.
    /// </summary>
    public void RateUsBtn(int val)
    {

        // Only the val 1 path plays the click sound. RatingDate is stored with the current
        // culture's date format.
        if (val == 0)
        {

            isMainMenuEnable = true;
            DialogBox_Scaling_Method(RateUs, 0.0f, 0.0f);
            PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RateUs", 0);

        }


        if (val == 1)
        {
            isMainMenuEnable = true;
            DialogBox_Scaling_Method(ExitDialog, 0.0f, 0.0f);
            ONClick_Sound();


            PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RateUs", 0);

        }

    }


    public void RemoveAdsUp()
    {
        if (isMainMenuEnable)
        {
            ONClick_Sound();

            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RemoveAdsBtn", 0);
        }

    }

    public void remove_ads()
    {
        // Runs once: after the flag is stored, the menu and selection screens skip their ads on
        // later starts.
        if (!PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"))
        {
            PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", true);
            ConsoliAds.Instance.HideBanner();
        }

    }
    private void animateDialog(GameObject gameObj, Vector3 points)
    {
        // Tweens the local position linearly over one second.
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f));

    }

    public void RestoreBtnUp()
    {
        ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "Restore_Btn", 0);
        ONClick_Sound();
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("Game is exit from MainMenu  scene****************************************************************");
            ConsoliAds.Instance.LogEvent("ExitGame", "MainMenuScene", "Game is Exit", 0);
        }

    }

    private void ONClick_Sound()
    {

        // Looked up by name on every click, so an object named MM_ButtonClick with an AudioSource
        // must exist in the scene.
        GameObject.Find("MM_ButtonClick").GetComponent<AudioSource>().Play();
    }

    private void DialogBox_Scaling_Method(GameObject objToScale, float x, float y)
    {

        // A scale of (1,1) shows a dialog and (0,0) hides it; only local x and y are tweened, over
        // one second.
        iTween.ScaleTo(objToScale, iTween.Hash("x", x, "y", y, "islocal", true, "easeType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none, "time", 1f, "oncompletetarget", gameObject));
    }
}
