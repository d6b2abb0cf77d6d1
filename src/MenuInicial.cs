/*
 * Sets up the main menu. It writes default values for every preference key the game reads, and
 * prepares an interstitial ad once if none has been loaded yet. Its buttons load scenes through
 * LevelManager.Load or switch the sound and music preferences between 1 and 0.
 */
using UnityEngine;
using AC.LeaderboardsAndAchivementsService;
using UnityEngine.UI;
using GooglePlayGames;
public class MenuInicial : MonoBehaviour {

	public Text textlog;

	// Use this for initialization
	public void Awake(){
	}
	void Start () {
		//Checks for Preference Keys. Saves them if they don't exist.
		if (!PlayerPrefs.HasKey ("IDFase")) {
			// Only missing keys are written, so saved progress and settings survive later visits
			// to the menu.
			PlayerPrefs.SetInt ("IDFase", 1);
		}
		if (!PlayerPrefs.HasKey ("Toques")) {
			PlayerPrefs.SetInt ("Toques", 0);
		}
		if (!PlayerPrefs.HasKey ("Orbs")) {
			PlayerPrefs.SetInt ("Orbs", 0);
		}
		if (!PlayerPrefs.HasKey ("Refreshs")) {
			PlayerPrefs.SetInt ("Refreshs", 0);
		}
		if (!PlayerPrefs.HasKey ("SoundLevel")) {
			PlayerPrefs.SetInt ("SoundLevel", 1);
		}
		if (!PlayerPrefs.HasKey ("MusicLevel")) {
			PlayerPrefs.SetInt ("MusicLevel", 1);
		}
		if (!PlayerPrefs.HasKey ("NoobMode")) {
			PlayerPrefs.SetInt ("NoobMode", 0);
		}

		string SampleInterstitialAdUnitId = "ca-app-pub-0000000000000000/0000000000";
		string [] DevicesID1 = { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2",
			"TEST_DEVICE_ID_3", "TEST_DEVICE_ID_4", "TEST_DEVICE_ID_5" };
		// The ad is prepared only when the manager has no interstitial yet, so coming back to the
		// menu does not request another one.
		if (EasyGoogleMobileAds.GetInterstitialManager ().GetInterstitial () == null) {
			EasyGoogleMobileAds.GetInterstitialManager ().SetTestDevices (true, DevicesID1);
			EasyGoogleMobileAds.GetInterstitialManager ().PrepareInterstitial (SampleInterstitialAdUnitId);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Jogar(){
		int i = 1;
		// Until "system-configured" exists, play sends the player to the controller setup scene.
		if (PlayerPrefs.HasKey ("system-configured") == true) {
			if (PlayerPrefs.HasKey ("IDFase")) {
				i = PlayerPrefs.GetInt ("IDFase");
			}
			// Level scenes are named "n" followed by the id, so an IDFase of 3 loads "n3".
			LevelManager.Load ("n" + i);
		} else {
			LevelManager.Load ("controllerConfig");
		}
	}

	public void Quit(){
		Application.Quit ();
	}

	public void OpenOptions(){
		LevelManager.Load ("options");
	}

	public void Estats(){
		LevelManager.Load("stats");
	}

	public void LevelsMenu(){
		LevelManager.Load ("levels");
	}

	public void ConfigMenu(){
		LevelManager.Load ("config");
	}

	public void VoltarMenu() {
		LevelManager.Load ("menu");
	}

	public void toggleSound() {
		// Any value other than 1, including a missing key, switches the setting on.
		if (PlayerPrefs.GetInt ("SoundLevel") == 1) {
			PlayerPrefs.SetInt ("SoundLevel", 0);
		} else {
			PlayerPrefs.SetInt ("SoundLevel", 1);
		}
	}

	public void toggleMusic() {
		if (PlayerPrefs.GetInt ("MusicLevel") == 1) {
			PlayerPrefs.SetInt ("MusicLevel", 0);
		} else {
			PlayerPrefs.SetInt ("MusicLevel", 1);
		}
	}
}
