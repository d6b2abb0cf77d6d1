/*
 * Keeps the camera following the player inside fixed bounds and briefly shows the level name at
 * load. It switches the pause menu, end menu, in-game interface and analog controller canvases,
 * and routes scene changes through LevelManager.Load. Pausing and the end menu stop the game by
 * setting Time.timeScale to 0. Every path that leaves the scene or resumes play sets it back to 1.
 * The saved "Controller" preference decides whether the analog controller canvas is shown again
 * after resuming.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIControl : MonoBehaviour {

	/// <summary>
	/// Camera bounds in world units. The camera's x and y are clamped to these ranges.
	/// </summary>
	public float XleftLimit, XrightLimit, YupLimit, YdownLimit;
	public AudioSource audio;
	public string LevelName = "Untitled";
	private GameObject Player, Interface, MenuPausa, MenuFim, Finish, analogController;
	private Canvas MenuCanvas, InterfaceCanvas, MenuFimCanvas, GOLevelNameCanvas, analogControllerCanvas;
	private Text TxtLevelName;
	private bool FimAnuncio;
	private float Timer;
	private bool ADSRequisitado, ADS;
	private string PrefController;

	// Use this for initialization
	void Start () {
		// Making Level Name show up
		Timer = Time.time;
		// Indexing [0] needs at least one object with each tag in the scene, or Start throws
		// before the rest of the setup runs.
		MenuPausa = GameObject.FindGameObjectsWithTag("MenuPausa")[0];
		Interface = GameObject.FindGameObjectsWithTag("Interface")[0];
		Player = GameObject.FindGameObjectsWithTag("Player")[0];
		MenuFim = GameObject.FindGameObjectsWithTag("MenuFim")[0];
		Finish = GameObject.FindGameObjectsWithTag("Finish")[0];
		analogController = GameObject.FindGameObjectsWithTag("AnalogController")[0];
		MenuCanvas = MenuPausa.GetComponent<Canvas>();
		InterfaceCanvas = Interface.GetComponent<Canvas>();
		MenuFimCanvas = MenuFim.GetComponent<Canvas>();
		analogControllerCanvas = analogController.GetComponent<Canvas>();
		GameObject GOLevelName = GameObject.Find("LevelName");
		GOLevelNameCanvas = GOLevelName.GetComponent<Canvas>();
		GOLevelNameCanvas.enabled = true;
		TxtLevelName = GOLevelName.GetComponentsInChildren<Text>()[0];
		TxtLevelName.text = LevelName;
		MenuCanvas.enabled = false;
		InterfaceCanvas.enabled = true;
		MenuFimCanvas.enabled = false;
		ControleFinish cf = Finish.GetComponent<ControleFinish> ();
		// Saves the current level's id. Jogar on the main menu then loads this level.
		PlayerPrefs.SetInt ("IDFase", cf.IDFase);

		if (PlayerPrefs.GetInt("MusicLevel") == 1) {
			audio.Play();
		}
		PrefController = PlayerPrefs.GetString("Controller");
		// The analog controller canvas is only enabled for these two controller strings. For any
		// other value it is left as the scene set it.
		if ( (PrefController == "analog-left") || (PrefController == "analog-right") ) {
			analogControllerCanvas.enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// For example, a player at x=12 with limits -5..10 puts the camera at x=10. The z of -10
		// keeps the camera in front of the 2D scene.
		transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x, XleftLimit, XrightLimit), Mathf.Clamp(Player.transform.position.y, YdownLimit, YupLimit), -10); 
		// Timer holds the Time.time value from Start. After 0.5 s the text fades to zero alpha
		// over 1 s. Time.time is scaled, so a pause also delays this.
		if (Time.time > Timer + 0.5) {
			TxtLevelName.CrossFadeAlpha(0f, 1f, false);
		}
		// At 6 s the whole name canvas is turned off, after the fade has finished.
		if (Time.time > Timer + 6.0) {
			GOLevelNameCanvas.enabled = false;
		}
	}

	public void PauseGame() {
		PrefController = PlayerPrefs.GetString("Controller");
		MenuPausa = GameObject.FindGameObjectsWithTag("MenuPausa")[0];
		MenuFim = GameObject.FindGameObjectsWithTag("MenuFim")[0];
		Interface = GameObject.FindGameObjectsWithTag("Interface")[0];
		MenuCanvas = MenuPausa.GetComponent<Canvas>();
		MenuFimCanvas = MenuFim.GetComponent<Canvas>();
		InterfaceCanvas = Interface.GetComponent<Canvas>();
		analogControllerCanvas = GameObject.FindGameObjectWithTag("AnalogController").GetComponent<Canvas>();

		// A time scale of 0 makes Time.deltaTime zero, so the movers in Scripts.cs, which step by
		// deltaTime, stop moving.
		Time.timeScale = 0;
		InterfaceCanvas.enabled = false;
		MenuFimCanvas.enabled = false;
		MenuCanvas.enabled = true;
		analogControllerCanvas.enabled = false;
	}

	public void PlayGame() {
		PrefController = PlayerPrefs.GetString("Controller");
		MenuPausa = GameObject.FindGameObjectsWithTag("MenuPausa")[0];
		MenuFim = GameObject.FindGameObjectsWithTag("MenuFim")[0];
		Interface = GameObject.FindGameObjectsWithTag("Interface")[0];
		MenuCanvas = MenuPausa.GetComponent<Canvas>();
		MenuFimCanvas = MenuFim.GetComponent<Canvas>();
		InterfaceCanvas = Interface.GetComponent<Canvas>();
		analogControllerCanvas = GameObject.FindGameObjectWithTag("AnalogController").GetComponent<Canvas>();

		Time.timeScale = 1;
		InterfaceCanvas.enabled = true;
		MenuFimCanvas.enabled = false;
		MenuCanvas.enabled = false;
		if ( (PrefController == "analog-left") || (PrefController == "analog-right") ) {
			analogControllerCanvas.enabled = true;
		}
	}

	public void RestartGame() {
		PrefController = PlayerPrefs.GetString("Controller");
		// Counts restarts in the persistent "Refreshs" statistic.
		PlayerPrefs.SetInt("Refreshs", PlayerPrefs.GetInt("Refreshs") + 1);
		// Resumes time and restores the canvases before the player is reset and the ad is shown.
		PlayGame();
		GameObject pref = GameObject.Find("PlayerPref");
		PlayerController p = pref.GetComponent<PlayerController>();
		p.OnRestart();
		ShowADS();
	}

	public void MainMenu() {
		Time.timeScale = 1;
		LevelManager.Load("menu");
	}

	public void LevelsMenu() {
		Time.timeScale = 1;
		LevelManager.Load ("levels");
	}

	/// <summary>
	/// Uses the references cached in Start or by an earlier PauseGame or PlayGame, without looking
	/// them up again.
	/// </summary>
	public void SetMenuFim(bool Exibe) {
		if (Exibe == true) {
			Time.timeScale = 0;
			InterfaceCanvas.enabled = false;
			MenuCanvas.enabled = false;
			MenuFimCanvas.enabled = true;
			analogControllerCanvas.enabled = false;
		} else {
			Time.timeScale = 1;
			InterfaceCanvas.enabled = true;
			MenuCanvas.enabled = false;
			MenuFimCanvas.enabled = false;
			if ( (PrefController == "analog-left") || (PrefController == "analog-right") ) {
				analogControllerCanvas.enabled = true;
			}
		}
	}

	public void ProximaFase() {
		Time.timeScale = 1;
		Finish = GameObject.FindGameObjectsWithTag("Finish")[0];
		ControleFinish cf = Finish.GetComponent<ControleFinish> ();
		// A ProximaFase of 0 marks the last level, which returns to the menu. Otherwise nextLevel
		// on cf.IDFase decides between loading scene "n" + ProximaFase and the levels screen.
		if (cf.ProximaFase != 0) {
			TelaLevels levelAva = new TelaLevels();
			if (levelAva.nextLevel(cf.IDFase)) {
				LevelManager.Load ("n" + cf.ProximaFase);
			} else {
				LevelManager.Load ("levels");
			}
		} else {
			LevelManager.Load("menu");
		}
	}

	public void SalvaFase() {
		// Save next unlocked level and move on
		Time.timeScale = 1;
		Finish = GameObject.FindGameObjectsWithTag("Finish")[0];
		ControleFinish cf = Finish.GetComponent<ControleFinish> ();
		// Stores the next id so Jogar on the main menu starts from that level; after the last level
		// (ProximaFase 0) the saved id stays on it.
		if (cf.ProximaFase != 0) {
			PlayerPrefs.SetInt ("IDFase", cf.ProximaFase);
		}
		ProximaFase ();
	}

	private void ShowADS() {
		// Display interstitial ADS from AdMob
		EasyGoogleMobileAds.GetInterstitialManager ().ShowInterstitial ();
	}
}
