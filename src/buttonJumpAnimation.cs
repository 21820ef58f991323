/*
 * Each frame picks the vehicle named by the saved "BikeNo" number, and the button handler plays
 * that vehicle's "Jump" animation and sound, holding "GameStart" at 0 for one second before
 * setting it to 1.
 */
using UnityEngine;
using System.Collections;

public class buttonJumpAnimation : MonoBehaviour {

	public GameObject[] cars;
	public GameObject mainobj;
	public GameObject JumpSound;
	bool jump ;
	// Use this for initialization
	void Start () {
		// The saved choice is 1 until a bus is chosen.
		if (!PlayerPrefs.HasKey ("BikeNo"))
			PlayerPrefs.SetInt ("BikeNo", 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Maps 1 to 5 onto cars[0] to cars[4], so 3 picks cars[2]; any other number leaves mainobj
		// unchanged.
		int busnumber = PlayerPrefs.GetInt ("BikeNo");
		if (busnumber == 1) 
		{
			mainobj = cars[0];
		}
		if (busnumber == 2) 
		{
			mainobj = cars[1];
		}		
		if (busnumber == 3) 
		{
			mainobj = cars[2];
		}		
		if (busnumber == 4) 
		{
			mainobj = cars[3];
		}		
		if (busnumber == 5) 
		{
			mainobj = cars[4];
		}

	
	}

	public void buttonjumpAnim (){

		PlayerPrefs.SetInt ("GameStart", 0);
		jump = false;
		if (jump == false) 
		{
			JumpSound.SetActive(true);

			mainobj.animation.Play ("Jump");
			StartCoroutine (jumptime());
		}
	}

	IEnumerator jumptime ()
	{
		yield return new WaitForSeconds (1);
		PlayerPrefs.SetInt ("GameStart", 1);
		jump = true;
	}

}
