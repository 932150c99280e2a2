/*
 * Runs the track selection screen. It locks tracks above the stored track counter, shows an ad
 * unless ad-free or on first run, and on a valid choice shows a loading backdrop and storyboard
 * before loading the race scene after five seconds. Loadinglevel blocks further selection and the
 * back button once loading begins.
 */
using UnityEngine;
using System.Collections;

public class SelectionScript : MonoBehaviour
{

    private GameObject progressDialog;

    private bool Loadinglevel;
    public GameObject[] lockArray;
    private GameObject LoadingBack;
    public GameObject[] storyBoard;
    private GameObject UpperBarLoading;
    // Use this for initialization
    void Start()
    {
        HideStoryBoard();
        Loadinglevel = false;
        LoadingBack = GameObject.Find("BackLoading");
        LoadingBack.SetActive(false);
        


        Debug.Log("Enter in loading Screen  " + LoadingBack.name);







        // Only indices 1 to 9 are set: each one is locked when it is at or above trackcounter.
        // With trackcounter 3, indices 1 and 2 are unlocked and 3 to 9 are locked, and index 0 is
        // left as the scene has it.
        for (int i = 1; i < 10; i++)
        {

            if (i >= PlayerPrefs.GetInt("trackcounter", 0))
            {
                lockArray[i].SetActive(true);

            }
            else
            {

                lockArray[i].SetActive(false);
            }


        }

        if (!PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads") && !GameManager.Instance.IsFirstTime) {
            ConsoliAds.Instance.ShowInterstitial(1);
            Debug.Log(" ****************** Selection Screen ShowSequence(1) *********************");
        }

        ConsoliAds.Instance.LogScreen("TrackSelect");
    }

    // Update is called once per frame
    void Update()
    {
        Time.timeScale = 1.0f;
        if (Application.platform == RuntimePlatform.Android)
        {
            // Unlike BackButton, this returns to build index 0 without checking Loadinglevel.
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(0);
            }

        }
    }

    public void SelectTrack(int trackNum)
    {
        // A track is selectable when its number is at or below trackcounter, so a counter of 1
        // allows only track 1; storyBoard is zero-based, so track 3 shows entry 2.
        if (trackNum <= PlayerPrefs.GetInt("trackcounter", 0) && !Loadinglevel)
        {
            Loadinglevel = true;
            LoadingBack.SetActive(true);
            storyBoard[trackNum - 1].SetActive(true);
            GameObject.Find("SM_ButtonSound").GetComponent<AudioSource>().Play();
            GameManager.Instance.currentLevel = trackNum;
            StartCoroutine(LoadingWait(1));
            StartCoroutine(NewScene(trackNum));
            ConsoliAds.Instance.HideBanner();
        }
    }


    private void HideStoryBoard()
    {

        foreach (GameObject go in storyBoard)
        {
            go.SetActive(false);
        }

    }
    public void BackButton()
    {
        if (!Loadinglevel)
        {
            GameObject.Find("SM_ButtonSound").GetComponent<AudioSource>().Play();
            Application.LoadLevel(0);
        }
    }



    public IEnumerator LoadingWait(int i)
    {
        yield return new WaitForSeconds(.05f);
        // Reschedules itself every 0.05 seconds, stepping i by 3 from 1, and stops once i reaches
        // 235 (78 steps, about 3.9 seconds).
        i = i + 3;

        if (i < 235)
        {
            StartCoroutine(LoadingWait(i));
        }

    }
    public IEnumerator NewScene(int trackNum)
    {

        // currentLevel is set again after the wait, just before build index 2 loads.
        yield return new WaitForSeconds(5.0f);
        Debug.Log("Enter");
        GameManager.Instance.currentLevel = trackNum;
        Application.LoadLevel(2);
        ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RaceButtonUp", 0);


    }
    private void OnApplicationPause(bool pauseStatus)
    {

      

        if (pauseStatus)
        {
            Debug.Log("Game is exit from Selection  scene****************************************************************");
            ConsoliAds.Instance.LogEvent("ExitGame", "SelectionScene", "Game is Exit", 0);
        }

    }
}
