/*
 * Initialises the HUD bars and keeps the time slider in step with GameManager's timer each frame;
 * the slider's range is fixed at 0 to 220.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateText : MonoBehaviour {
		
		public GameObject fuelbar, levelPrograssbar;
		
		private int carSpeed;
		public Slider timeSlider;
		private bool firstTime;


		void Start () {
				fuelbar.transform.localScale = new Vector2 (1, 1);
				// The level progress bar starts at zero width.
				levelPrograssbar.transform.localScale = new Vector2 (0, 1);
				firstTime = true;

				//intialized time slider 
				timeSlider.maxValue = 220f;
		}
		
		void Update () {
			
				//for timer value
				timeSlider.value = GameManager.Instance.timerTime;

				carSpeed = (int)GameManager.Instance.playerCurrentSpeed;

				if (Mathf.Ceil (this.GetComponent<Rigidbody>().velocity.magnitude * 3.0f) > 5)
				{

				}
		}
}
