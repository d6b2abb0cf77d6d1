using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {

	public static void Load(string name) {
		// Loads level / scene asynchronously
		GameObject go = new GameObject("LevelManager");
		LevelManager lm = go.AddComponent<LevelManager>();
		lm.StartCoroutine (lm.InnerLoad (name));
	}
	
	/// <summary>
	/// The object survives the switch to "Loading", then after one frame loads the target scene and
	/// removes itself.
	/// </summary>
	IEnumerator InnerLoad(string name) {
		// Used by Load() to asynchronously load the level
		DontDestroyOnLoad(gameObject);
		// Load loader, which has the loading screen
		Application.LoadLevel("Loading");
		// Prepare for loading
		yield return null;
		// Loading level
		Application.LoadLevel(name);
		// Remove itself, since it is the new level now
		Destroy (gameObject);
	}
}
