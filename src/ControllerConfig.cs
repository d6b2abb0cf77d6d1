/*
 * Saves the chosen controller and a configured flag, then calls LevelManager.Load("menu").
 */
using UnityEngine;

public class ControllerConfig : MonoBehaviour {

	public void SetController(string controller) {
		PlayerPrefs.SetString ("Controller", controller);
		PlayerPrefs.SetInt ("system-configured", 1);
		LevelManager.Load ("menu");
	}
}
