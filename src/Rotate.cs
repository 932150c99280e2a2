using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Turns 4 degrees per frame about local X, so the speed follows the frame rate (240
        // degrees a second at 60 fps).
        transform.Rotate(4, 0, 0);
	
	}
}
