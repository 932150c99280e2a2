using UnityEngine;

public class HidePassenger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// Any object tagged passenger that enters this trigger is deactivated.
		if ((other.gameObject.CompareTag ("passenger"))) {
			other.gameObject.SetActive (false);
		}
	}
}
