/*
 * Runs the level-1 control tutorial, where one help label at a time pulses while its matching
 * control is unlocked. Each instance sits on a UI button. In level 1, Start hides all labels,
 * shows the first, moves GasButton under the tutorial background and disables this button's input;
 * in other levels it hides the background. Pressing a button calls checkButtonPressed_Method,
 * which starts EnableButton once per instance; after three seconds that coroutine moves the shared
 * static step counter forward, swapping labels and unlocking the next control. Step 9 ends the
 * tutorial by setting the static win flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {

		private Image buttonImage;
		/// <summary>
		/// Static, so every instance shares one tutorial step; each instance's Start in level 1
		/// resets it to 1.
		/// </summary>
		public static  int countButton;
		public GameObject tutorialBG_Obj;
		/// <summary>
		/// Set on the first press and not cleared in this class, so each instance advances the
		/// tutorial at most once.
		/// </summary>
		private bool corutineStatus;
		/// <summary>
		/// Indexed 0 to 8 by the steps below, so it needs at least nine entries.
		/// </summary>
		public  GameObject [] buttonsHelpLabel;
		// Use this for initialization
		void Start () {
				foreach(GameObject lb in buttonsHelpLabel)
				{
						lb.SetActive(false);
				}
				if(GameManager.Instance.currentLevel == 1)
				{

						corutineStatus = false;
						buttonsHelpLabel[0].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[0]);
						countButton = 1;
						buttonImage = transform.GetComponent<Image>();
						GameObject.Find("GasButton").transform.parent = tutorialBG_Obj.transform;

						// GasButton stays live as the first control to press; the four named
						// buttons have only their Button disabled, and the rest also lose
						// RCCUIController.
						if(this.gameObject.name != "GasButton")

						{
				if(this.gameObject.name != "HarvesterBtn" && this.gameObject.name != "WaterSplaterBtn" && this.gameObject.name != "Plus_Btn" && this.gameObject.name != "Minus_Btn")
                                        {
							buttonImage.gameObject.GetComponent<RCCUIController>().enabled=false;
							buttonImage.gameObject.GetComponent<Button> ().enabled = false;}
                                        else{
                                                buttonImage.gameObject.GetComponent<Button> ().enabled = false;
                                        }
						}

				}
				else
				{
						tutorialBG_Obj.SetActive(false);
				}
		
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		void labelMethod()
		{
				foreach(GameObject lb in buttonsHelpLabel)
				{
						lb.SetActive(false);
				}
		}

		public void checkButtonPressed_Method()
		{
				if( GameManager.Instance.currentLevel == 1)
				{
						if(corutineStatus == false)
						{
								corutineStatus = true;
								StartCoroutine(EnableButton());
						}
				}
		}

		void LabelScalingMethod(GameObject objToScale)
		{
				// Pulses the label between its scale and 1.2 on x and y, half a second each way,
				// looping.
				iTween.ScaleTo(objToScale,iTween.Hash("x",1.2,"y",1.2,"islocal",true,"easeType", iTween.EaseType.linear,"LoopType",iTween.LoopType.pingPong
				                                      ,"time",0.5f,"oncompletetarget",transform.gameObject));
		}

		IEnumerator EnableButton()
		{
				yield return new WaitForSeconds(3f);
				// Example: countButton 1 shows label 1, hides label 0, sets the counter to 2 and
				// unlocks RightArrowButton; each later case repeats this for the next control.
				switch(countButton)
				{
				case 1 :
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						GameObject.Find("RightArrowButton").GetComponent<RCCUIController>().enabled = true;
						GameObject.Find("RightArrowButton").GetComponent<Button>().enabled = true;
						// Unlocked controls join GasButton under the tutorial background object.
						GameObject.Find("RightArrowButton").transform.parent = tutorialBG_Obj.transform;
						break;
				case 2:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						GameObject.Find("LeftArrowButton").GetComponent<RCCUIController>().enabled = true;
						GameObject.Find("LeftArrowButton").GetComponent<Button>().enabled = true;
						GameObject.Find("LeftArrowButton").transform.parent = tutorialBG_Obj.transform;
						break;
				case 3:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						GameObject.Find("HandBrakeButton").GetComponent<RCCUIController>().enabled = true;
						GameObject.Find("HandBrakeButton").GetComponent <Button>().enabled = true;
						GameObject.Find("HandBrakeButton").transform.parent = tutorialBG_Obj.transform;
						break;
				case 4:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						GameObject.Find("BrakeButton").GetComponent<RCCUIController>().enabled = true;
						GameObject.Find("BrakeButton").GetComponent <Button>().enabled = true;
						GameObject.Find("BrakeButton").transform.parent = tutorialBG_Obj.transform;
						break;
				case 5:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						// From here on only the Button component is enabled, with no
						// RCCUIController.
						GameObject.Find("pause_btn").GetComponent<Button>().enabled = true;
						GameObject.Find("pause_btn").transform.parent = tutorialBG_Obj.transform;
						break;
				case 6:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton -1 ].SetActive(false);
						countButton++;
						GameObject.Find("camera_btn").GetComponent<Button>().enabled = true;
						GameObject.Find("camera_btn").transform.parent = tutorialBG_Obj.transform;
						break;
						
				case 7:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton -1 ].SetActive(false);
						countButton++;
						GameObject.Find("Minus_Btn").GetComponent<Button>().enabled = true;
						GameObject.Find("Minus_Btn").transform.parent = tutorialBG_Obj.transform;
						break;
				case 8:
						buttonsHelpLabel[countButton].SetActive(true);
						LabelScalingMethod(buttonsHelpLabel[countButton]);
						buttonsHelpLabel[countButton - 1].SetActive(false);
						countButton++;
						GameObject.Find("Plus_Btn").GetComponent<Button>().enabled = true;
						GameObject.Find("Plus_Btn").transform.parent = tutorialBG_Obj.transform;
						break;
				case 9:
						// The last step hides label 8 without showing a new one, then raises the
						// win flag.
						buttonsHelpLabel[countButton - 1].SetActive(false);
						GameLogicScript.youWinGame = true;
						break;

						
				// Counts past 9 do nothing.
				default:
						break;	
						
				}

		}
}
