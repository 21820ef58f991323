/*
 * On touching an object tagged "car2park", this object freezes itself, hides the rod and park
 * point, swaps both car cameras for the truck camera, shows the car-on-truck copy and deactivates
 * itself.
 */
using UnityEngine;

public class car2park : MonoBehaviour {
	public GameObject car2ontruck;
	public GameObject car1cam;
	public GameObject car2cam;
	public GameObject truckcam;
	public GameObject truck;
	public GameObject parkpoint;
	public GameObject truckrod;
	// Use this for initialization
	void Start () {
	
	car2ontruck.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "car2park")
		{
			truckrod.SetActive(false);
			parkpoint.SetActive(false);
			transform.gameObject.rigidbody.isKinematic = true;
			car1cam.SetActive(false);
			car2cam.SetActive(false);
			truckcam.SetActive(true);
			car2ontruck.SetActive(true);
			car2ontruck.rigidbody.isKinematic = true;
			// Clearing kinematic hands physics control to the truck.
			truck.rigidbody.isKinematic =  false;
			this.gameObject.SetActive(false);
		}
	}
}
