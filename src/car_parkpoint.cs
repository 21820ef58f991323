/*
 * On touching an object tagged "car1park", this object freezes and deactivates itself, shows a
 * frozen car-on-truck copy, and passes physics and the active camera from the first car to car2.
 */
using UnityEngine;

public class car_parkpoint : MonoBehaviour {

	public GameObject car1ontruck;
	public GameObject car1cam;
	public GameObject car2cam;
	public GameObject car2;
	// Use this for initialization
	void Start () {
		car1ontruck.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "car1park")
		{
			transform.gameObject.rigidbody.isKinematic = true;
			car1cam.SetActive(false);
			car1ontruck.SetActive(true);
			car1ontruck.rigidbody.isKinematic = true;
			car2.rigidbody.isKinematic =  false;
			car2cam.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
