using UnityEngine;

public class dialoguebox : MonoBehaviour {
	public GameObject dialog_box;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only activates dialog_box; nothing here hides it again.
	/// </summary>
	public void OnMouseDown(){
		dialog_box.SetActive (true);
	}
}
