using UnityEngine;

public class bus_reset : MonoBehaviour {
	public GameObject bus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sets world rotation to zero on all axes and leaves position unchanged.
	/// </summary>
	public void OnMouseDown (){
		bus.transform.eulerAngles = Vector3.zero;
	}
}
