using UnityEngine;

public class FreeAds : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		// Shows an interstitial every time this object starts, with no remove-ads check.
		ConsoliAds.Instance.ShowInterstitial(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
