/*
 * When this object is clicked, the rotation of five assigned cars is set back to zero; their
 * positions stay as they are.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;

    public void OnPointerClick(PointerEventData data)
    {
        // Setting eulerAngles sets the world rotation, so parent rotation does not matter. An
        // unassigned car throws here and stops the cars after it from resetting.
        car1.transform.eulerAngles = Vector3.zero;
        car2.transform.eulerAngles = Vector3.zero;
        car3.transform.eulerAngles = Vector3.zero;
        car4.transform.eulerAngles = Vector3.zero;
        car5.transform.eulerAngles = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
