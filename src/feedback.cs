using UnityEngine;

public class feedback : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown(){
		Heyzap.HZInterstitialAd.Fetch ();
		Heyzap.HZInterstitialAd.Show ();
		// Opens the store page whether or not the ad appeared.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.feedbackapp");

	}

}
