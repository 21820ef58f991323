using UnityEngine;

public class bus_selection_manage : MonoBehaviour {

	// Use this for initialization

	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject bus5;
	private int busname;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnMouseDown(){

		// The checks run in order, so if several buses are active the highest number wins.
		if (bus1.activeInHierarchy) 
		{
			busname = 1;
		}

		if (bus2.activeInHierarchy) 
		{
			busname = 2;
		}
		
		if (bus3.activeInHierarchy) 
		{
			busname = 3;
		}

		if (bus4.activeInHierarchy) 
		{
			busname = 4;
		}
		
		if (bus5.activeInHierarchy) 
		{
			busname = 5;
		}

		// If no bus is active, busname keeps its previous value, starting at 0.
		PlayerPrefs.SetInt ("BikeNo", busname);
		Application.LoadLevel ("loadinglevel");
	}



}
