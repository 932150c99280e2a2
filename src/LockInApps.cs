/*
 * Seeds first-run preferences once: it clears the ad-free flag, zeroes the rating counter, and
 * sets the track counter to 1 and the truck counter to 0.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (!PlayerPrefsX.GetBool("isFirstTime", false))
        {
            PlayerPrefsX.SetBool("isFirstTime", true);
            PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", false);
            PlayerPrefs.SetInt("rating_dialog", 0);

          
                PlayerPrefs.SetInt("trackcounter", 1);
            
            PlayerPrefs.SetInt("truckcounter", 0);
        }
	
	}
	
}
