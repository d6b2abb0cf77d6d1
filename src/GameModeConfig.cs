/*
 * Saves the given NoobMode value, then calls LevelManager.Load("menu").
 */
using UnityEngine;

public class GameModeConfig : MonoBehaviour {

	public void SetNoobMode(int noob) {
		PlayerPrefs.SetInt ("NoobMode", noob);
		LevelManager.Load ("menu");
	}
}
