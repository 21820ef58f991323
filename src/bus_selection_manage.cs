using UnityEngine;

public class bus_selection_manage : MonoBehaviour {

	// Use this for initialization

	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject bus5;
	private int busnumber;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnMouseDown(){

		// The checks run in order, so if several buses are active the highest number wins.
		if (bus1.activeInHierarchy) 
		{
			busnumber = 1;
		}

		if (bus2.activeInHierarchy) 
		{
			busnumber = 2;
		}
		
		if (bus3.activeInHierarchy) 
		{
			busnumber = 3;
		}

		if (bus4.activeInHierarchy) 
		{
			busnumber = 4;
		}
		
		if (bus5.activeInHierarchy) 
		{
			busnumber = 5;
		}

		// If no bus is active, busnumber keeps its previous value, starting at 0.
		PlayerPrefs.SetInt ("BikeNo", busnumber);
		Application.LoadLevel ("loadinglevel");
	}



}
