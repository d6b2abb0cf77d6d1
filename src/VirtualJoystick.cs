using UnityEngine;

/// <summary>
/// Floating stick: where the first finger goes down becomes the centre, and movement is the finger's
/// offset from it over radius, held to length 1, with y counted downward.
/// </summary>
public class VirtualJoystick : MonoBehaviour {

	public float radius = 100f;
	public Vector2 movement;

	private Vector2 centro;
	private bool tocando;

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Vector2 pos = Input.touches [0].position;
			if (!tocando) {
				centro = pos;
				tocando = true;
			}
			movement = new Vector2 ((pos.x - centro.x) / radius, (centro.y - pos.y) / radius);
			movement = (movement.magnitude > 1.0f) ? movement.normalized : movement;
		} else {
			tocando = false;
			movement = Vector2.zero;
		}
	}
}
