/*
 * Turns presses and drags on a UI background image into a clamped direction vector and moves the
 * child knob image to match. Horizontal and Vertical expose the x and z parts, falling back to the
 * keyboard axes when a part is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AnalogVirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

	private Image bgImage;
	private Image jsImage;
	private Vector3 inputVector;


	// Use this for initialization
	void Start ()
	{
		bgImage = GetComponent<Image> ();
		jsImage = transform.GetChild (0).GetComponent<Image> ();
	}
	

	public virtual void OnDrag (PointerEventData ped)
	{
		Vector2 pos;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos)) {
			// Scales the local point by the background size. Under analog-left an x of 0.5 maps to
			// 0; under analog-right it maps to 2, before clamping.
			pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
			pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);

			if (PlayerPrefs.GetString("Controller") == "analog-left") {
				this.inputVector = new Vector3 (pos.x * 2 - 1, 0, pos.y * 2 - 1);
			}


			if (PlayerPrefs.GetString("Controller") == "analog-right") {
				this.inputVector = new Vector3 (pos.x * 2 + 1, 0, pos.y * 2 - 1);
			}


            // Vectors longer than 1 are normalized, so (1.2, 0, 0.9), of length 1.5, becomes (0.8,
            // 0, 0.6).
            this.inputVector = (this.inputVector.magnitude > 1.0f) ? this.inputVector.normalized:this.inputVector;
			// The knob offset is the input times the size over 3.5, so full deflection on a
			// 350-wide background moves it 100 units.
			jsImage.rectTransform.anchoredPosition = new Vector3 (this.inputVector.x * (bgImage.rectTransform.sizeDelta.x / 3.5f)
				, this.inputVector.z * (bgImage.rectTransform.sizeDelta.y / 3.5f));



		}






	}


	public virtual void OnPointerDown (PointerEventData ped)
	{
		OnDrag (ped);
	}

	public virtual void OnPointerUp (PointerEventData ped)
	{
		// Zeroing here makes Horizontal and Vertical read the keyboard axes again.
		this.inputVector = Vector3.zero;
		jsImage.rectTransform.anchoredPosition = Vector3.zero;
	}

	public float Horizontal ()
	{
		if (inputVector.x != 0) {
			return inputVector.x;
		}
		else
		{
			return Input.GetAxis ("Horizontal");
		}
	}

	public float Vertical ()
	{
		if (inputVector.z != 0) {
			return inputVector.z;
		} 
		else
		{
			return Input.GetAxis ("Vertical");
		}
	}


}
