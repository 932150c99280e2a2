/*
 * Looks up the object named Player at start and draws a random integer from 1 to 4.
 */
using UnityEngine;

public class Main_Object : MonoBehaviour {

	GameObject setPlayerPos;

	int randomPos;

	// Use this for initialization
	void Start () {
		setPlayerPos = GameObject.Find ("Player");
		randomPos = Random.Range (1, 5);		
	}

	void OnApplicationPause(bool pauseStatus){
	}
}
