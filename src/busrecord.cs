using UnityEngine;

/// <summary>
/// Holds two bus references and has no behaviour of its own.
/// </summary>
public class busrecord : MonoBehaviour {

	// Use this for initialization
	public GameObject bus1;
	public GameObject bus2;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
