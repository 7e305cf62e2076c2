using UnityEngine;

public class ShowExitAd : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The ad shows on start only when "ad" is 1. A missing key counts as 0.
		if (PlayerPrefs.GetInt ("ad",0) == 1) {
			ConsoliGSSUtills.showAd (1);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// On Android the back button arrives as Escape.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ConsoliGSSUtills.showExitAd ();
		}
	}
}
