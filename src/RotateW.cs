using UnityEngine;

public class RotateW : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 100° per second about the local Z axis.
        gameObject.transform.Rotate(Vector3.forward * Time.deltaTime * 100, Space.Self);

	}
}
