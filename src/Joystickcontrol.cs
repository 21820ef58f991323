/*
 * An on-screen joystick that turns pointer drags into an input vector and falls back to the
 * keyboard axes when the stick is idle. Start picks the player vehicle from a saved index. IsJump
 * disables hurdle colliders during a 1.5-second jump animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Joystickcontrol : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
	private Image bgimage;

	private Image joystickImage;

	private Vector3 inputVector;

	public GameObject playercar1;

	public GameObject playercar2;

	public GameObject playercar3;

	public GameObject playercar4;

	public GameObject playercar5;

	public GameObject cube;

	public Animator anim;

	public GameObject[] jumpHurdlemain;

	public Collider[] jumpHurdle1;

	public Collider[] jumpHurdle2;

	private void Start()
	{
		// BikeNo defaults to 1; any value outside 1–5 leaves cube at its Inspector value.
		PlayerPrefs.SetString("selectedbus", "bus" + PlayerPrefs.GetInt("BikeNo", 1));
		string selectedBus = PlayerPrefs.GetString("selectedbus");
		if (selectedBus.Equals("bus1"))
		{
			cube = playercar1;
		}
		if (selectedBus.Equals("bus2"))
		{
			cube = playercar2;
		}
		if (selectedBus.Equals("bus3"))
		{
			cube = playercar3;
		}
		if (selectedBus.Equals("bus4"))
		{
			cube = playercar4;
		}
		if (selectedBus.Equals("bus5"))
		{
			cube = playercar5;
		}
		bgimage = GetComponent<Image>();
		// The knob image must be the first child.
		joystickImage = transform.GetChild(0).GetComponent<Image>();
	}

	public virtual void OnDrag(PointerEventData ped)
	{
		Vector2 localPoint;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgimage.rectTransform, ped.position, ped.pressEventCamera, out localPoint))
		{
			localPoint.x /= bgimage.rectTransform.sizeDelta.x;
			localPoint.y /= bgimage.rectTransform.sizeDelta.y;
			// This maps local x fractions −1..0 and y fractions 0..1 onto −1..1, which suits a
			// background pivoted at its lower-right corner; for example, fraction (−0.5, 0.5)
			// gives (0, 0, 0).
			inputVector = new Vector3(localPoint.x * 2f + 1f, 0f, localPoint.y * 2f - 1f);
			// This clamps the vector to the unit circle so diagonals are not stronger.
			inputVector = (inputVector.magnitude > 1f) ? inputVector.normalized : inputVector;
			// The knob travels at most a quarter of the background size.
			joystickImage.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgimage.rectTransform.sizeDelta.x / 4f), inputVector.z * (bgimage.rectTransform.sizeDelta.y / 4f));
		}
	}

	public virtual void OnPointerDown(PointerEventData ped)
	{
		OnDrag(ped);
	}

	public virtual void OnPointerUp(PointerEventData ped)
	{
		inputVector = Vector3.zero;
		joystickImage.rectTransform.anchoredPosition = Vector3.zero;
	}

	public float Horizontal()
	{
		if (inputVector.x != 0f)
		{
			// Horizontal is scaled by 5 but Vertical is not.
			return inputVector.x * 5f;
		}
		return Input.GetAxis("Horizontal");
	}

	public float Vertical()
	{
		if (inputVector.z != 0f)
		{
			return inputVector.z;
		}
		return Input.GetAxis("Vertical");
	}

	public void IsJump()
	{
		anim.SetBool("Isjump", true);
		// The collider arrays need at least as many entries as jumpHurdlemain.
		for (int i = 0; i < jumpHurdlemain.Length; i++)
		{
			jumpHurdle1[i].enabled = false;
			jumpHurdle2[i].enabled = false;
		}
		StartCoroutine(EndJump());
	}

	private IEnumerator EndJump()
	{
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i < jumpHurdlemain.Length; i++)
		{
			jumpHurdle1[i].enabled = true;
			jumpHurdle2[i].enabled = true;
		}
		anim.SetBool("Isjump", false);
	}
}
