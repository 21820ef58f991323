using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Clicks only arrive if the scene has an EventSystem and a raycaster that can hit this object.
/// </summary>
public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;

    public void OnPointerClick(PointerEventData data)
    {
        // Resets world rotation, not local. An unassigned car throws and skips the cars after it.
        car1.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        car2.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        car3.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        car4.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        car5.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
