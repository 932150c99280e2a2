/*
 * Zooms toward the bank pin once, on the first frame where GameManager reports level 1. The four
 * pins are looked up by name at start.
 */
using UnityEngine;

public class LevelPins : MonoBehaviour
{

    private GameObject bankPin;
    private GameObject mallPin;
    private GameObject parkPin;
    private GameObject policeStationPin;

    private bool isFirtTime;

	void Start () {

        bankPin = GameObject.Find("BankPin");
        mallPin = GameObject.Find("MallPin");
        parkPin = GameObject.Find("ParkPin");
        policeStationPin = GameObject.Find("PoliceStationPin");

        isFirtTime = true;
	
	}
	
	// Update is called once per frame
	void Update () {

        // isFirtTime makes this a one-shot action: the zoom runs on one frame only, even if the
        // level stays 1.
        if (GameManager.Instance.currentLevel == 1 && isFirtTime)
        {
            GameManager.Instance.ZoomInOutModifier(bankPin, 0.5f, 40, 1f, 40);
            isFirtTime = false;
        }

	}
}
