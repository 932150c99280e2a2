/*
 * Counts field tiles the player's trigger touches and turns the count into level progress. Start
 * sets the starting counts and, by level, picks which one sizes the progress slider; Update
 * redraws the slider each frame as max minus remaining. OnTriggerEnter marks each touched tile
 * done, disabling its collider so it counts once, and starts LevelComplete when a count reaches
 * its threshold. LevelComplete raises the static win flag after a one-second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TriggerWithFieldObject : MonoBehaviour {

		//for plow level
		private int remainPlow;
		//for corn level
		private int remainWheat;
		//for carrot level
		private int remainCarrot;
		private int remainWater;
		public Slider levelProgressSlider;
		//HarvestController object
		public HarvestController harvestControllerObj;
		// Use this for initialization
		void Start () {

				remainPlow = 341;
				remainWheat = 154;
				remainCarrot = 356;
				remainWater = 310;
				// Levels 2, 3 and 5 track plowing, level 4 wheat and level 6 carrots; other levels
				// leave the slider max unchanged.
				if (GameManager.Instance.currentLevel == 2 || GameManager.Instance.currentLevel == 3 || GameManager.Instance.currentLevel == 5) {
						levelProgressSlider.maxValue = remainPlow;
				}
				if (GameManager.Instance.currentLevel == 4) {
						levelProgressSlider.maxValue = remainWheat;
				}
				if (GameManager.Instance.currentLevel == 6) {
						levelProgressSlider.maxValue = remainCarrot;
				}
		}
	
		// Update is called once per frame
		void Update () {

				if (GameManager.Instance.currentLevel == 2 || GameManager.Instance.currentLevel == 3 || GameManager.Instance.currentLevel == 5) {
						// Progress is tiles done: in level 4, with max 154 and 100 wheat left, the
						// slider shows 54.
						levelProgressSlider.value = levelProgressSlider.maxValue - remainPlow;
				}

				if (GameManager.Instance.currentLevel == 4) {
						levelProgressSlider.value = levelProgressSlider.maxValue - remainWheat;
				}

				if (GameManager.Instance.currentLevel == 6) {
						levelProgressSlider.value = levelProgressSlider.maxValue - remainCarrot;
				}
		}
			
		
		void OnTriggerEnter(Collider other)
		{
				// Nothing counts unless the static cultivate flag on HarvestController is set.
				if (HarvestController.canCulivate) {
						//for plow level
						if (other.gameObject.tag == "plowfield") {
								other.gameObject.GetComponent<MeshRenderer> ().enabled = true;
								other.gameObject.GetComponent<BoxCollider> ().enabled = false;
								remainPlow--;
				
								if (remainPlow <= 0) {
										StartCoroutine (LevelComplete ());
								}
						}
			
						// Watering tiles count only while the spray is on.
						if (harvestControllerObj.waterSprayStatusCheck && other.gameObject.tag == "fieldwatering") {
								other.gameObject.GetComponent<MeshRenderer> ().enabled = true;
								other.gameObject.GetComponent<BoxCollider> ().enabled = false;
								remainWater--;
				
								if (remainWater <= 0) {
										StartCoroutine (LevelComplete ());
								}
						}
			
						//for harvester level
						if (harvestControllerObj.harvestStatusCheck) {
								//for wheat field
								if (other.gameObject.tag == "cornfield") {
										other.gameObject.GetComponent<MeshRenderer> ().enabled = false;
										other.gameObject.GetComponent<BoxCollider> ().enabled = false;
										remainWheat--;
										if (remainWheat <= 0) {
												StartCoroutine (LevelComplete ());
										}
								}
								//for carrot field
								if (other.gameObject.tag == "carrotfield") {
										// A carrot tile hides two child meshes, not its own.
										other.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
										other.gameObject.transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
										other.gameObject.GetComponent<BoxCollider> ().enabled = false;
										remainCarrot--;
					
										// Completes with 16 carrots still standing: from 356, that
										// is after 340 are harvested.
										if (remainCarrot <= 16) {
												StartCoroutine (LevelComplete ());
										}
								}
						}
				}
		}
	
		IEnumerator LevelComplete ()
		{
				yield return new WaitForSeconds (1f);
				GameLogicScript.youWinGame = true;
		}
}
