/*
 * Runs one level's session. On Start it plays a camera flythrough, places the tractor, shows the
 * current level's object, resets shared GameManager flags and points the follow camera at the
 * tractor. Each Update counts lapTime down, copies it into GameManager.Instance.timerTime, stops
 * the tractor when time runs out, and acts on flags raised elsewhere: a reward video grant, a port
 * collision and youWinGame. A win runs a progress-bar tween whose completion callback, gameWin,
 * shows the result dialog, saves unlock counters and advances currentLevel. The button handlers
 * share the gameStatus string and the dialogBox position, with x -900 hiding the dialog and x 0
 * showing it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLogicScript : MonoBehaviour
{
    /// <summary>
    /// While true, every Update calls ApplyBrake, so the tractor keeps slowing until spotOk or
    /// ExtendTime clears it.
    /// </summary>
    private bool speedZero;
    private GameObject dialogBox;
    private GameObject gameOverText;
    private GameObject winText;
    private GameObject pauseText;
    private GameObject nextLevelBtn;
    private GameObject resumeBtnObj;
    private GameObject gameStop;
    private GameObject frontWheel;
    private GameObject rearWheel;
    private GameObject helpScreen;
    /// <summary>
    /// Seconds left on the countdown and the only value that is decremented; timerTime is copied
    /// from it each frame in mode 2, and GameWinStars reads it to choose the star count.
    /// </summary>
    private float lapTime;
    private bool isFuelReserve;
    public GameObject levelCompleteBarObj;
    /// <summary>
    /// Static so other scripts can raise it; LevelBar_IEnumerator does so after 4 seconds. Update
    /// handles it once and resets it to false, and HarvestController reads it to stop its sounds.
    /// </summary>
    public static bool youWinGame = false;
    /// <summary>
    /// Holds "pause", "gameover" or "win". showDialog picks its texts and buttons from it, and
    /// replayBtn steps currentLevel back when it is "win".
    /// </summary>
    private string gameStatus;
    /// <summary>
    /// Guards activeLevel so the port handling runs only while it is false; Update clears it just
    /// before each call, so every collideWithPort signal runs that handling again.
    /// </summary>
    private bool checkDryPort;
    /// <summary>
    /// Indexed by currentLevel - 1, so level 1 uses element 0; Start hides every element and then
    /// shows just that one.
    /// </summary>
    public GameObject[] gameLevelsArray;
    public GameObject controlsObj;
    private int countValue;
    private int countLevels;
    private int numberOfLevels;

    public GameObject mainCamera;
    public GameObject animationCamera;
    private GameObject ResettingObj;
    public GameObject[] starObjArry;
    public GameObject tractorPlayer;
    /// <summary>
    /// Each array needs at least four entries, because Start deactivates entries 1 to 3 and
    /// CameraChange_General_Method cycles through indexes 0 to 3.
    /// </summary>
    public GameObject[] cameraArray1;
    public GameObject[] cameraArray2;
    public GameObject[] cameraArray3;
    public GameObject[] cameraArray4;
    private GameObject[] activePassangers;


    public GameObject AnimationBus;
    public GameObject busBody;

    public GameObject levelInfoDialog;

    private bool stopTime = false;
    /// <summary>
    /// Index of the active camera in the cycle, from 0 to 3; Start resets it to 0.
    /// </summary>
    private int cameraCount;
    private float initialTime;
    public GameObject skipeTrackVideoBtn;

    private void Awake()
    {
    }

    #region TrackViewVideo
    /// <summary>
    /// Holds the running flythrough so that Skipe_Track_Video_Method can stop it.
    /// </summary>
    private System.Collections.IEnumerator trackView;
    /// <summary>
    /// Moves the gameplay canvas to x 1200 and switches to the animation camera for 20 seconds. It
    /// then restores the canvas and main camera, clears trackViewStatus, which lets the countdown
    /// run, and shows the level info.
    /// </summary>
    private System.Collections.IEnumerator Track_View_Method()
    {
        GameObject.Find("GamePLayCanvasItem").transform.localPosition = new Vector3(1200, 0, 0);
        animationCamera.SetActive(true);
        mainCamera.SetActive(false);

        yield return new WaitForSeconds(20.0f);
        mainCamera.SetActive(true);
        animationCamera.SetActive(false);

        GameObject.Find("GamePLayCanvasItem").transform.localPosition = new Vector3(0, 0, 0);
        GameManager.Instance.trackViewStatus = false;
        skipeTrackVideoBtn.SetActive(false);
        StartCoroutine(LevelInfoDialog_Method());
    }
    /// <summary>
    /// Marks the flythrough as active and starts it with the skip button shown; the countdown in
    /// Update stays frozen while trackViewStatus is true.
    /// </summary>
    private void Track_View_Method_Enable()
    {
        GameManager.Instance.trackViewStatus = true;
        if (GameManager.Instance.trackViewStatus)
        {
            skipeTrackVideoBtn.SetActive(true);
            StartCoroutine(trackView = Track_View_Method());
        }
        else
        {
            StartCoroutine(LevelInfoDialog_Method());
            animationCamera.SetActive(false);
            skipeTrackVideoBtn.SetActive(false);

        }
    }


    /// <summary>
    /// Shows the level info dialog for 4 seconds, only from level 2 onward; level 1 shows nothing.
    /// </summary>
    private System.Collections.IEnumerator LevelInfoDialog_Method()
    {
        if (GameManager.Instance.currentLevel > 1)
        {
            levelInfoDialog.SetActive(true);
            yield return new WaitForSeconds(4.0f);
            levelInfoDialog.SetActive(false);
        }

    }
    #endregion

    #region Tractor_Adjustment
    /// <summary>
    /// Sets a fixed local pose for the tractor on levels 3, 4, 5 and 6, with levels 4 and 6 sharing
    /// one pose; other levels keep the pose set in the scene.
    /// </summary>
    private void TractorPosition()
    {
        if (GameManager.Instance.currentLevel == 3)
        {
            GameObjectPostion_Rotation_Method(tractorPlayer, 1532f, 236.8f, 1999f, 3.734f, 175.2f, 359.8f);
        }
        if (GameManager.Instance.currentLevel == 5)
        {
            GameObjectPostion_Rotation_Method(tractorPlayer, 1546.34f, 236.8f, 1979.3f, 3.6f, 4.0f, 3.74f);
        }
        if (GameManager.Instance.currentLevel == 4 || GameManager.Instance.currentLevel == 6)
        {
            GameObjectPostion_Rotation_Method(tractorPlayer, 1436.7f, 236.8f, 1957.2f, 3.59f, 84.0f, 3.7f);
        }
    }
    #endregion
    /// <summary>
    /// The order here matters. The flythrough starts first, the level object is shown only after
    /// all of gameLevelsArray is hidden, and the lookups by name must run while those objects are
    /// active, because GameObject.Find skips inactive objects.
    /// </summary>
    void Start()
    {
        GameObject.Find("BackGround").GetComponent<AudioSource>().volume = 0.5f;
        stopTime = false;
        levelInfoDialog.SetActive(false);
        Track_View_Method_Enable();

        lapTime = 240f;//for 4:00 minutes

        GameManager.Instance.timerTime = 240f;//for 4:00 minutes
        initialTime = Time.timeSinceLevelLoad;
        cameraCount = 0;
        TractorPosition();

        // Starting at 1 leaves element 0 of each camera array untouched, so it is the camera that
        // can stay active.
        for (int a = 1; a <= 3; a++)
        {
            cameraArray1[a].SetActive(false);
            cameraArray2[a].SetActive(false);
            cameraArray3[a].SetActive(false);
            cameraArray4[a].SetActive(false);

        }

        ResettingObj = GameObject.Find("ResettingObject");
        all_Hide_On_Start_Method(starObjArry);
        all_Hide_On_Start_Method(gameLevelsArray);
        levelCompleteBarObj.SetActive(false);

        // Throws if currentLevel is below 1 or greater than the array length.
        gameLevelsArray[GameManager.Instance.currentLevel - 1].SetActive(true);

        youWinGame = false;
        countLevels = 0;
        numberOfLevels = 0;
        checkDryPort = false;
        isFuelReserve = false;
        GameManager.Instance.FuelEmpty = false;
        GameManager.Instance.pauseG = false;
        GameManager.Instance.winG = false;
        GameManager.Instance.overG = false;
        speedZero = false;
        GameManager.Instance.activeLevels = false;
        GameManager.Instance.sulphateCounter = 0;
        // Time.timeScale and AudioListener.pause are global and survive scene loads, so an earlier
        // pause or end dialog could leave time frozen or audio muted.
        Time.timeScale = 1;
        AudioListener.pause = false;
        // Cached before it is deactivated below; showHelpScreen later uses this reference because
        // Find cannot see the object while it is inactive.
        helpScreen = GameObject.Find("HelpScreen");

        dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");
        resumeBtnObj = GameObject.Find("ResumeBtn");
        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");
        frontWheel = GameObject.Find("FL");
        rearWheel = GameObject.Find("RR");
        nextLevelBtn = GameObject.Find("NextButton");
        isFuelReserve = false;
        helpScreen.SetActive(false);
        // Level 2 opens with the help screen visible.
        if (GameManager.Instance.currentLevel == 2)
        {
            helpScreen.SetActive(true);
        }

        // Hides the dialog at x -900; showDialog brings it to x 0.
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6);
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.startTimer = true;

        // The follow camera uses height 2 and distance 5 behind the tractor.
        CameraSetting_Method(tractorPlayer, 2f, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        // Raised outside this script after WatchVideo_To_GetTime requests a rewarded video. It is
        // handled once: the fuel panel is hidden, time is extended and the flag is cleared.
        if (GameManager.Instance.Rewardvideo)
        {
            Time.timeScale = 1;
            GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900, 0, 6.9f);
            ExtendTime();
            GameManager.Instance.Rewardvideo = false;
        }


        // Win sequence: it freezes the countdown, brakes the tractor and tweens LevelProBar's x
        // scale to 1.9 over 5 seconds, after which iTween calls gameWin on this object. The flag
        // is cleared at once, so the tween starts only once.
        if (youWinGame)
        {
            stopTime = true;
            speedZero = true;

            levelCompleteBarObj.SetActive(true);
            iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "islocal", true, "easeType", iTween.EaseType.linear, "time", 5f, "onComplete", "gameWin", "oncompletetarget", gameObject));
            youWinGame = false;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
        }

        if (speedZero)
        {
            ApplyBrake();
        }

        // A port arrival only matters in mode 2.
        if (GameManager.Instance.selectedMode == 2 && GameManager.Instance.collideWithPort)
        {
            checkDryPort = false;
            activeLevel();
            GameManager.Instance.collideWithPort = false;
        }

        // Time-out runs once, because FuelEmpty is set here and, in this script, only Start and
        // ExtendTime clear it. It brakes the tractor, shows the FuelRunout panel at x 0, sets
        // pauseStatus and moves the controls to x 900.
        if (GameManager.Instance.timerTime <= 0 && GameManager.Instance.FuelEmpty == false)
        {
            speedZero = true;
            GameManager.Instance.FuelEmpty = true;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("FuelRunout").transform.localPosition = new Vector3(0, 0, 6);
            GameManager.Instance.pauseStatus = true;
            Time.timeScale = 1;
            controlsObj.transform.position = new Vector3(900, 20, 0);

        }

        else if (GameManager.Instance.startTimer == true && GameManager.Instance.pauseStatus == false && GameManager.Instance.winG == false && GameManager.Instance.selectedMode == 2)
        {
            // The countdown holds in free mode, during the flythrough and once a win begins, when
            // stopTime is set.
            if (!GameManager.Instance.gameFreeMode && !GameManager.Instance.trackViewStatus && !stopTime)
            {
                // The countdown drops by the frame's game time, so 240 lasts four minutes.
                lapTime -= Time.deltaTime;
            }

            // Because timerTime mirrors lapTime, once lapTime reaches 0 the next frame takes the
            // time-out branch.
            GameManager.Instance.timerTime = lapTime;
            // Below 30 seconds the fuel warning sound starts once; isFuelReserve stops it from
            // restarting every frame.
            if (GameManager.Instance.timerTime < 30 && isFuelReserve == false)
            {
                isFuelReserve = true;
                GameObject.Find("FuelSound").GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// On port contact it brakes the tractor, hides the DryPort object, unpauses audio and moves
    /// the controls to local x 900.
    /// </summary>
    private void activeLevel()
    {
        if (!checkDryPort && GameManager.Instance.collideWithPort)
        {
            speedZero = true;
            checkDryPort = true;
            GameObject.Find("DryPort").SetActive(false);
            AudioListener.pause = false;
            controlsObj.transform.localPosition = new Vector3(900, 20, 0);
            Debug.Log("Enter in active Level" + countLevels);
        }
    }


    /// <summary>
    /// Reverses a stop: it turns the timer back on, clears the pause, releases the brake and
    /// unpauses audio.
    /// </summary>
    private void spotOk()
    {
        GameManager.Instance.startTimer = true;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        AudioListener.pause = false;
    }

    #region CarCameraController

    /// <summary>
    /// Steps cameraCount forward and swaps the active camera. Example: from a count of 2 it becomes
    /// 3, hiding element 2 and showing element 3. The next call makes it 4, which hides element 3,
    /// shows element 0 and resets the count to 0.
    /// </summary>
    private void CameraChange_General_Method(GameObject[] cameObj)
    {
        cameraCount++;
        if (cameraCount < 4)
        {
            cameObj[cameraCount - 1].SetActive(false);
            cameObj[cameraCount].SetActive(true);
        }
        if (cameraCount == 4)
        {
            cameObj[3].SetActive(false);
            cameObj[0].SetActive(true);
            cameraCount = 0;
        }

    }
    /// <summary>
    /// Cycles only cameraArray1, and only while the tractor is active.
    /// </summary>
    public void CameraChange_Method()
    {
        if (tractorPlayer.activeSelf)
        {
            CameraChange_General_Method(cameraArray1);
        }
    }
    /// <summary>
    /// Sets the RCCCarCamera on mainCamera to follow playerObj with the given height and distance.
    /// </summary>
    private void CameraSetting_Method(GameObject playerObj, float localHeight, float localDistance)
    {
        mainCamera.GetComponent<RCCCarCamera>().height = localHeight;
        mainCamera.GetComponent<RCCCarCamera>().distance = localDistance;
        mainCamera.GetComponent<RCCCarCamera>().playerCar = playerObj.transform;
    }
    #endregion

    #region GameObject_Visibility
    /// <summary>
    /// Throws on a null array or element; used to hide all stars and all level objects before one
    /// is shown.
    /// </summary>
    private void all_Hide_On_Start_Method(GameObject[] hideGameobject)
    {
        foreach (GameObject obj in hideGameobject)
        {
            obj.SetActive(false);
        }
    }
    #endregion

    #region Game_Object_Position_Rotation
    /// <summary>
    /// Sets the pose in parent space, with the rotation given as Euler angles in degrees.
    /// </summary>
    private void GameObjectPostion_Rotation_Method(GameObject gameObj, float pX, float pY, float pZ, float rX, float rY, float rZ)
    {
        gameObj.transform.localPosition = new Vector3(pX, pY, pZ);
        gameObj.transform.localRotation = Quaternion.Euler(rX, rY, rZ);
    }

    #endregion

    #region LevelProgress
    /// <summary>
    /// Completion callback of the tween in LevelBar_IEnumerator; it collapses LevelProBar's scale
    /// and hides the bar holder.
    /// </summary>
    private void HidetheLevelBar()
    {
        GameObject.Find("LevelProBar").transform.localScale = new Vector3(0, 0.5f, 0);
        levelCompleteBarObj.SetActive(false);
    }
    /// <summary>
    /// Runs a 5-second bar tween and raises youWinGame after 4 seconds. That starts Update's own
    /// bar tween, which leads to gameWin.
    /// </summary>
    private System.Collections.IEnumerator LevelBar_IEnumerator()
    {
        levelCompleteBarObj.SetActive(true);
        iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "islocal", true, "easeType", iTween.EaseType.linear, "time", 5f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(4.0f);
        youWinGame = true;
    }



    #endregion

    #region Pause_Dialog
    public void pauseButton()
    {
        // Pauses only when the game is neither paused nor over. The toggle turns pauseStatus from
        // false to true, and pauseGame sets it to true again, so this button only pauses;
        // resumeBtn undoes it.
        if (isGamePaused() == false)
        {
            GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
            pauseGame();
        }
    }

    #endregion

    #region Apply_Brake
    /// <summary>
    /// Called every frame while speedZero holds, so speed shrinks geometrically: after 10 frames
    /// about 0.35 of the starting velocity remains (0.9^10 ≈ 0.349).
    /// </summary>
    private void ApplyBrake()
    {
        tractorPlayer.GetComponent<Rigidbody>().velocity *= 0.9f;
    }
    #endregion

    #region Dislay_Dialog

    private bool isGamePaused()
    {
        if (GameManager.Instance.pauseStatus == true || GameManager.Instance.gameoverStatus == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows the dialog before freezing time. With timeScale at 0, Time.deltaTime is 0, so the
    /// countdown stops until resumeBtn sets timeScale back to 1.
    /// </summary>
    private void pauseGame()
    {
        GameManager.Instance.pauseG = true;
        GameManager.Instance.pauseStatus = true;
        gameStatus = "pause";
        AudioListener.pause = true;
        showDialog();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Stops the timer, swaps the background music for the game-over sound and shows the dialog;
    /// showDialog sets timeScale to 1 in this state.
    /// </summary>
    private void gameOver()
    {
        GameManager.Instance.overG = true;
        GameManager.Instance.startTimer = false;
        GameManager.Instance.gameoverStatus = true;
        gameStatus = "gameover";
        Debug.Log("Enter in GameOveScript");
        GameObject.Find("BackGround").GetComponent<AudioSource>().Stop();
        GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
        showDialog();
    }

    /// <summary>
    /// iTween completion callback for the win bar tween started in Update. Setting winG also stops
    /// Update's countdown branch, and the dialog is shown while currentLevel still names the level
    /// just finished.
    /// </summary>
    private void gameWin()
    {
        GameManager.Instance.winG = true;
        levelCompleteBarObj.SetActive(false);
        GameManager.Instance.pauseStatus = true;
        gameStatus = "win";
        GameObject.Find("BackGround").GetComponent<AudioSource>().Stop();
        GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
        showDialog();
        

        // Finishing level 2, 4 or 7 stores truckcounter as 1, 2 or 3.
        if (GameManager.Instance.currentLevel == 2)
        {
            PlayerPrefs.SetInt("truckcounter", 1);
        }
        if (GameManager.Instance.currentLevel == 4)
        {
            PlayerPrefs.SetInt("truckcounter", 2);
        }
        if (GameManager.Instance.currentLevel == 7)
        {
            PlayerPrefs.SetInt("truckcounter", 3);
        }

        // trackcounter holds the highest unlocked level, capped at 10, and grows by one only when
        // the new level exceeds it. Example: finishing level 3 with trackcounter at 3 makes
        // currentLevel 4 and stores 4; replaying level 2 later leaves it at 4.
        GameManager.Instance.currentLevel += 1;
        int trackCounter = PlayerPrefs.GetInt("trackcounter", 0);
        if (trackCounter < 10 && GameManager.Instance.currentLevel > trackCounter)
        {
            trackCounter += 1;
            PlayerPrefs.SetInt("trackcounter", trackCounter);
        }
    }
    ///////////////For Watching Reward Video and continue the Game///////////////////////////
    public void WatchVideo_To_GetTime()
    {
        // Only requests the rewarded video; the time extension happens in Update once
        // GameManager.Instance.Rewardvideo is set.
        Debug.Log("Enter in Fuel Run Out");
        ConsoliAds.Instance.ShowRewardedVideo(5);
    }
    /// <summary>
    /// Adds 100 to lapTime. timerTime is set to 100 at once, but the next Update overwrites it with
    /// lapTime. For example, a lapTime of -0.01 becomes 99.99.
    /// </summary>
    private void ExtendTime()
    {
        GameManager.Instance.timerTime = 100;
        GameManager.Instance.FuelEmpty = false;
        // Both fuel panels are moved to x 900 to hide them.
        GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900, 0, 6.9f);
        GameObject.Find("BuyFuelDiaLog").transform.localPosition = new Vector3(900, 0, 6.9f);
        lapTime += 100;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        Time.timeScale = 1;
        // Brings the controls back to x 0 after the time-out moved them to x 900.
        controlsObj.transform.localPosition = new Vector3(0, 20, 0);
    }

    public void Skip_RewardVideo_MEthod()
    {
        // Declining the video hides the fuel panel and ends the game. gameOver finishes with
        // showDialog setting timeScale to 1, so the 0 set afterwards is the value that stays.
        GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900, 0, 6);
        gameOver();
        Time.timeScale = 0;
    }



    //this function shows dialogBox
    private void showDialog()
    {
        // Each state picks which texts and buttons to show, and every state then moves the dialog
        // to x 0.
        if (gameStatus == "gameover")
        {
            winText.SetActive(false);
            gameOverText.SetActive(true);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);
            ConsoliAds.Instance.ShowInterstitial(3);
            Time.timeScale = 1;
        }

        else if (gameStatus == "win")
        {
            GameManager.Instance.steeringStatus = false;
            winText.SetActive(true);
            gameOverText.SetActive(false);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(true);
            ConsoliAds.Instance.ShowInterstitial(4);
            // This runs before gameWin increments currentLevel, so Next is hidden after finishing
            // level 6.
            if (GameManager.Instance.currentLevel == 6)
            {
                nextLevelBtn.SetActive(false);
            }
            // The stars animate while timeScale is still 1; GameWinStars freezes time when it is
            // done.
            StartCoroutine(GameWinStars());
        }

        else if (gameStatus == "pause")
        {
            // In the pause state the pause text and resume button keep their current state.
            winText.SetActive(false);
            gameOverText.SetActive(false);
            nextLevelBtn.SetActive(false);
            ConsoliAds.Instance.ShowInterstitial(2);
        }

        dialogBox.transform.localPosition = new Vector3(0, 0, 6);
    }

    #region GameWin_Animation
    /// <summary>
    /// The star count comes from the remaining lapTime: above 60 gives three stars, above 40 up to
    /// 60 gives two, above 10 up to 40 gives one, and 10 or less gives none. Example: a lapTime of
    /// 45 shows two stars, after 1 and 2 seconds.
    /// </summary>
    private System.Collections.IEnumerator GameWinStars()
    {
        if (lapTime > 60)
        {
            Debug.Log("Enter in Sixty");
            yield return new WaitForSeconds(.5f);
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 50, "time", 2));
            yield return new WaitForSeconds(.5f);
            starObjArry[1].SetActive(true);
            iTween.PunchPosition(starObjArry[1], iTween.Hash("y", 50, "time", 2));
            yield return new WaitForSeconds(.5f);
            starObjArry[2].SetActive(true);
            iTween.PunchPosition(starObjArry[2], iTween.Hash("y", 50, "time", 2));
        }
        else if (lapTime > 40 && lapTime <= 60)
        {
            yield return new WaitForSeconds(1f);
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 1, "time", 1));
            yield return new WaitForSeconds(1f);
            starObjArry[1].SetActive(true);
            iTween.PunchPosition(starObjArry[1], iTween.Hash("y", 1, "time", 1));
            starObjArry[2].SetActive(false);
        }
        else if (lapTime > 10)
        {
            yield return new WaitForSeconds(1f);
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 1, "time", 1));
            starObjArry[1].SetActive(false);
            starObjArry[2].SetActive(false);
        }

        yield return new WaitForSeconds(1f);
        // Freezes the game behind the win dialog; the main menu, replay and next buttons set
        // timeScale back to 1.
        Time.timeScale = 0;
    }
    #endregion
    #region Replay/Resume
    //this function resumes the game
    public void resumeBtn()
    {
        Debug.Log("Resume button clicked !");
        // Undoes pauseGame: it clears pauseStatus, restores time and audio, and moves the dialog
        // back to x -900.
        GameManager.Instance.pauseStatus = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6);
    }

    public void mainMenuBtn()
    {
        // Time and audio are reset before scene 0 loads because both are global and survive the
        // load.
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene(0);
    }

    public void replayBtn()
    {
        // gameWin has already advanced currentLevel, so a replay after a win steps it back to
        // reload the same level.
        if (gameStatus == "win")
        {
            GameManager.Instance.currentLevel--;
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void NextBtn()
    {
        Time.timeScale = 1;

        // Reloads the same scene; currentLevel, already advanced by gameWin, then selects the next
        // level's object in Start.
        GameManager.Instance.nextlevel = true;

        GameObject.Find("RestartBtn").transform.localPosition = new Vector3(7, GameObject.Find("RestartBtn").transform.position.y, GameObject.Find("RestartBtn").transform.position.z);
        GameObject.Find("MainMenuBtn").transform.localPosition = new Vector3(-7, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        GameObject.Find("NextButton").transform.localPosition = new Vector3(-7, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    #endregion

    #region HelpScreen

    public void showHelpScreen()
    {
        // Shows help only when the game is not paused, and pauses while help is up. The cached
        // reference is activated first because Find cannot see an inactive object.
        if (GameManager.Instance.pauseStatus == false)
        {
            GameManager.Instance.helpEnable = false;
            GameManager.Instance.pauseStatus = true;
            helpScreen.SetActive(true);
            animateDialog(GameObject.Find("HelpScreen"), new Vector3(0, 0, 6));
            GameObject.Find("HelpScreen").transform.localPosition = new Vector3(0, 0, 6);
        }
    }

    public void hideHelpScreen()
    {
        // Moves help to x -900 and clears both pauseStatus and gameoverStatus.
        GameObject.Find("HelpScreen").transform.localPosition = new Vector3(-900, 0, 6);
        animateDialog(GameObject.Find("HelpScreen"), new Vector3(-900, 0, 6));
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
    }
    #endregion

    #region StopEnvironment
    private void stopEnvironment()
    {
        AudioListener.pause = true;
        Time.timeScale = 0;
    }

    private void resumeEnvironment()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
    }
    #endregion
    public void Skipe_Track_Video_Method()
    {
        // Stops the flythrough and restores the cameras and canvas as Track_View_Method does at
        // its end; clearing trackViewStatus lets the countdown start.
        StopCoroutine(trackView);
        animationCamera.SetActive(false);
        skipeTrackVideoBtn.SetActive(false);
        mainCamera.SetActive(true);
        GameManager.Instance.trackViewStatus = false;
        GameObject.Find("GamePLayCanvasItem").transform.localPosition = new Vector3(0, 0, 0);
    }
    private void animateDialog(GameObject gameObj, Vector3 points)
    {
        // Tweens the local position linearly to points over 1 second.
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f));
    }
    #endregion

}
