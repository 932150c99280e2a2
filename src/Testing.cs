/*
 * Resets GameManager's beforevan to -1 and beforelife to 2 at start, then polls GameManager's
 * setProgress flag each frame.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{

    public GameObject tyrerotate1;
    public GameObject tyrerotate2;
    public GameObject tyrerotate3;
    public GameObject tyrerotate4;
    public GameObject tyrerotate5;
    public GameObject tyrerotate6;


    private GameObject UpperBar;

    void Start()
    {

        GameManager.Instance.beforevan = -1;
        GameManager.Instance.beforelife = 2;
      
    }

    // Update is called once per frame
    void Update()
    {

        if (GameManager.Instance.setProgress)
        {
            // Clearing the flag first makes each set of setProgress trigger setLevelProgress only
            // once.
            GameManager.Instance.setProgress = false;
            setLevelProgress();

        }



    }

    public void setLevelProgress()
    {

    }
}
