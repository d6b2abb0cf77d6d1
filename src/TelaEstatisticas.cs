/*
 * Fills the statistics texts once at start from saved PlayerPrefs counters, and ExitEstats goes
 * back to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaEstatisticas : MonoBehaviour {

	public Text Toques;
	public Text Orbs;
	public Text Resets;
	public Text Stars;
	public int TotalFases;
	// Use this for initialization
	void Start () {
		Toques.text = PlayerPrefs.GetInt("Toques").ToString();
		Orbs.text = PlayerPrefs.GetInt("Orbs").ToString();
		Resets.text = PlayerPrefs.GetInt("Refreshs").ToString();
		int starAux = 0;
		// Stars are the sum of StarScore_1 through StarScore_TotalFases; levels without a saved
		// score add nothing.
		for (int x = 1; x <= TotalFases; x++) {
			if(PlayerPrefs.HasKey("StarScore_" + x)){
				starAux += PlayerPrefs.GetInt("StarScore_" + x);
			}
		}
		Stars.text = starAux.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ExitEstats(){
		LevelManager.Load ("menu");
	}

}
