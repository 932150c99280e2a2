/*
 * Handles the harvester and water-spray toggle buttons. Each press flips a state flag, swaps the
 * button sprite between element 0 (off) and element 1 (on), and starts or stops a named sound.
 * While harvesting, Update spins the blades, and when GameLogicScript.youWinGame is raised it
 * stops both sounds. The movement handlers set the static canCulivate flag and make the tutorial
 * background transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class HarvestController : MonoBehaviour
{
    public GameObject harvesterBladesObj;
    public Sprite[]
        harvestSprites;

    public Sprite[]
        waterSpraySprites;

    public GameObject controlTutorial_BG;

    [HideInInspector]
    public bool harvestStatusCheck;
    [HideInInspector]
    public bool waterSprayStatusCheck;

    public GameObject waterSprayObj;

    private Image harvestImage;
    private Image waterSprayImage;
    /// <summary>
    /// Static so other scripts can read it; the forward handler sets it to true and the backward
    /// handler sets it to false.
    /// </summary>
    public static bool canCulivate = false;

    void Start()
    {
        // A fully transparent tint hides the tutorial background from the start.
        controlTutorial_BG.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        waterSprayObj.SetActive(false);
        // Cached once, so Find needs both buttons to be active at Start.
        harvestImage = GameObject.Find("HarvesterBtn").GetComponent<Image>();
        waterSprayImage = GameObject.Find("WaterSplaterBtn").GetComponent<Image>();
    }

    void Update()
    {
        if (harvestStatusCheck)
        {
            // Turns the blades 15 degrees about local z each frame, so the spin speed follows the
            // frame rate: at 60 frames per second that is 900 degrees per second.
            harvesterBladesObj.transform.localEulerAngles = new Vector3(harvesterBladesObj.transform.localEulerAngles.x, harvesterBladesObj.transform.localEulerAngles.y, harvesterBladesObj.transform.localEulerAngles.z - 15f);
        }

        if (GameLogicScript.youWinGame)
        {
            GameObject.Find("CropCuttorSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("WateringSound").GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Toggle that indexes harvestSprites at 0 and 1, so the array needs at least two entries.
    /// </summary>
    public void Harvest_Down_Method()
    {
        if (harvestStatusCheck)
        {
            harvestImage.sprite = harvestSprites[0];
            harvestStatusCheck = false;
            GameObject.Find("CropCuttorSound").GetComponent<AudioSource>().Stop();
        }
        else
        {
            harvestImage.sprite = harvestSprites[1];
            harvestStatusCheck = true;
            GameObject.Find("CropCuttorSound").GetComponent<AudioSource>().Play();
        }
    }

    public void WaterSpray_Down_Method()
    {
        if (waterSprayStatusCheck)
        {
            waterSprayStatusCheck = false;
            waterSprayObj.SetActive(false);
            waterSprayImage.sprite = waterSpraySprites[0];
            GameObject.Find("WateringSound").GetComponent<AudioSource>().Stop();
        }
        else
        {
            waterSprayStatusCheck = true;
            waterSprayObj.SetActive(true);
            waterSprayImage.sprite = waterSpraySprites[1];
            GameObject.Find("WateringSound").GetComponent<AudioSource>().Play();
        }
    }

    public void TractorMoveForward()
    {
        canCulivate = true;
        if (GameManager.Instance.currentLevel == 1)
        {
            controlTutorial_BG.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
    }
    public void TractorMoveBackward()
    {
        canCulivate = false;
        if (GameManager.Instance.currentLevel == 1)
        {
            controlTutorial_BG.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
    }

    public void MousePointerUp()
    {
        controlTutorial_BG.GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
    public void MousePointerDown()
    {
        controlTutorial_BG.GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
}
