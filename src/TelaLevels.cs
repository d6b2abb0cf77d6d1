/*
 * Builds the level-select screen: Start sums saved stars for levels 1 to Total, then unlocks each
 * LEVELn object and shows its earned stars if the sum reaches that level's threshold, or shows its
 * lock otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaLevels : MonoBehaviour {
	/// <summary>
	/// Stars needed per level, zero-based: level 6 uses starLevels[5], needing 13; Total must not
	/// exceed this length.
	/// </summary>
	public int[] starLevels = new int[] { 0,0,0,0,0,13,13,13,13,13,28,28,28,28,42 };

	public int Total = 15;
	// Use this for initialization
	void Start () {
		int x = 1;
		int totalStar = 0;
		for (int j = 1; j <= Total; j++) {
			if(PlayerPrefs.HasKey("StarScore_" + j)){
				totalStar+= PlayerPrefs.GetInt("StarScore_" + j);
			}
		}

		Button[] btnLevel = new Button[16];
		for (; x <= Total; x++) {
			// A per-iteration copy of the shared x, so each click handler loads its own scene, not
			// x's final value.
			int Lv = x;
			GameObject LEVEL = GameObject.Find ("LEVEL" + Lv);
			Text texto = LEVEL.GetComponentsInChildren<Text> () [0];
			texto.text = Lv.ToString ();
			// Indexes follow child order: Text 0 is the number, Images 4 to 6 the stars, Image 7
			// the lock.
			Image Locked = LEVEL.GetComponentsInChildren<Image> () [7];
			if (totalStar >= starLevels[Lv-1]) {
				btnLevel [x] = LEVEL.GetComponentsInChildren<Button> () [0];
				btnLevel [x].onClick.AddListener (() => {
					LevelManager.Load ("n" + Lv);
				});

				Image star1 = LEVEL.GetComponentsInChildren<Image> () [4];
				Image star2 = LEVEL.GetComponentsInChildren<Image> () [5];
				Image star3 = LEVEL.GetComponentsInChildren<Image> () [6];

				int starLv = 0;
				if (PlayerPrefs.HasKey ("StarScore_" + Lv)) {
					starLv = PlayerPrefs.GetInt ("StarScore_" + Lv);
				}
				if (starLv > 0) {
					star1.enabled = true;
				}
				if (starLv > 1) {
					star2.enabled = true;
				}
				if (starLv > 2) {
					star3.enabled = true;
				}
				Locked.enabled = false;
			} else {
				Locked.enabled = true;
			}
		}
		Debug.Log ("IDFase: " + PlayerPrefs.GetInt ("IDFase").ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int getStarLevel(int idx){
		return starLevels [idx];
	}

	/// <summary>
	/// idx is zero-based, so pass the level number minus one.
	/// </summary>
	public bool nextLevel(int idx){
		int totalStar = 0;
		for (int j = 1; j <= Total; j++) {
			if(PlayerPrefs.HasKey("StarScore_" + j)){
				totalStar+= PlayerPrefs.GetInt("StarScore_" + j);
			}
		}

		if (totalStar >= starLevels [idx]) {
			return true;
		}
		return false;
	}

}
