using UnityEngine;

public class ScriptforLeve2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loads the scene named 1city, which must be listed in build settings.
	/// </summary>
	public void Onclick (){
		Application.LoadLevel ("1city");
	}
}
