/*
 * Moves a 2D player either from the keyboard axes or from one of three on-screen control schemes
 * chosen by the "Controller" preference, and reacts to enemies, orbs, the level finish and
 * portals. Start finds the scene objects by tag, hides the end-menu stars and calls setController,
 * which prepares the chosen joystick. Update then calls movimentPlayer each frame. Enemy hits send
 * the player back to PIni, reset the orbs, count deaths in Toques and show an interstitial ad at
 * set intervals. Reaching the finish stores the unlocked level, the fewest deaths and the most
 * stars in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	public float VelocidadePlayer;
	GameObject Player;
	/// <summary>
	/// Overwritten in Start with the spawn position, so any Inspector value is replaced. Deaths and
	/// restarts return the player here.
	/// </summary>
	public Vector2 PIni;
	Text InfoToques;

	Image Star1, Star2, Star3;

	public AudioClip DeadAudio;
	public AudioClip OrbAudio;

	public Canvas analogJS;

	/// <summary>
	/// Deaths in the current attempt. It is shown on screen, reset by OnRestart and saved as the
	/// level's death score.
	/// </summary>
	int Toques;
	public int ToquesAnuncio = 10;

	/// <summary>
	/// Counts deaths since the last ad. When it reaches ToquesAnuncio (10 by default) it goes back
	/// to 0 and an interstitial is shown.
	/// </summary>
	int ControleAnuncio;
	bool FimAnuncio;

	GameObject CameraCena;
	public ContadorOrbs InfOrbs;


	VirtualJoystick VRJ;
	AnalogVirtualJoystick AJS;


	/// <summary>
	/// Time of the last death. movimentPlayer ignores all input until 0.7 s after this.
	/// </summary>
	float Timer;

	float TimerPortal;

	AudioSource audio;

	string PrefController;

	Image bgImage;

	void Start () {

		PrefController = PlayerPrefs.GetString ("Controller");

		Timer = Time.time;
		TimerPortal = Time.time;

		CameraCena = GameObject.FindGameObjectsWithTag ("MainCamera") [0];

		Player = GameObject.FindGameObjectsWithTag ("Player") [0];

		GameObject objInfoToques = GameObject.FindGameObjectsWithTag ("InfoToques") [0];
		InfoToques = objInfoToques.GetComponent<Text>();

		PIni = transform.position;
		Toques = 0;

		ControleAnuncio = 0;
		FimAnuncio = false;

		setController ();

		GameObject menuFim = GameObject.FindGameObjectWithTag("MenuFim");
		// Takes the 8th, 9th and 10th Image components under the end menu, in hierarchy order, as
		// the three stars, so reordering that hierarchy changes which images light up.
		Star1 = menuFim.GetComponentsInChildren<Image> () [7];
		Star2 = menuFim.GetComponentsInChildren<Image> () [8];
		Star3 = menuFim.GetComponentsInChildren<Image> () [9];

		Star1.enabled = false;
		Star2.enabled = false;
		Star3.enabled = false;

		audio = gameObject.GetComponent<AudioSource> ();

	}

	void setController () {
		if (PrefController == "analog-float") {
			CameraCena.GetComponent <VirtualJoystick> ().enabled = true;
			VRJ = CameraCena.GetComponent <VirtualJoystick> ();

			analogJS.enabled = false;
			GameObject.FindGameObjectWithTag ("AnalogController").GetComponent<Canvas> ().enabled = false;
		} else if (PrefController == "analog-left" || PrefController == "analog-right") {
			analogJS.enabled = true;
			// The left and right analog modes share one joystick object under the
			// AnalogController. Only the left mode moves it.
			AJS = GameObject.FindGameObjectWithTag ("AnalogController").transform.GetChild (0).GetComponent<AnalogVirtualJoystick> ();
			bgImage = GameObject.FindGameObjectWithTag ("AnalogController").transform.GetChild (0).GetComponent<Image> ();
			if (PrefController == "analog-left") {
				// Anchors and pivots the joystick background at the bottom-left corner, then
				// places it 30 pixels in from that corner.
				bgImage.rectTransform.anchorMin = Vector2.zero;
				bgImage.rectTransform.anchorMax = Vector2.zero;
				bgImage.rectTransform.pivot = Vector2.zero;
				bgImage.rectTransform.position = new Vector3(30,30);
			}
		} else if (PrefController == "touch-zone") {
			GameObject.FindGameObjectWithTag ("AnalogController").GetComponent<Canvas> ().enabled = false;
		}
	}

	void Update () {
		movimentPlayer ();
	}

	void movimentPlayer () {

		InfoToques.text = Toques.ToString ();

		float Horizontal = 0, Vertical = 0;

		if (Input.GetAxisRaw ("Horizontal") != 0) {
			Horizontal = Input.GetAxisRaw ("Horizontal");
		}
		if (Input.GetAxisRaw ("Vertical") != 0) {
			Vertical = Input.GetAxisRaw ("Vertical");
		}


		// Runs only when 0.7 s have passed since Timer, so after a death even the keyboard axes
		// are ignored for that long. At scene start Timer is the start time, so the same delay
		// applies there.
		if (Time.time > Timer + 0.7) {
			//INPUTS MOBILE//
			if (PrefController == "analog-float") {
				Vector2 direction = VRJ.movement;
				if (direction != Vector2.zero) {
					// Flips the joystick's y before the move, so an upward drag moves the player
					// down.
					direction = new Vector2 (direction.x, -direction.y);
					Player.transform.Translate (direction * VelocidadePlayer * Time.deltaTime);
				}
			} else if (PrefController == "analog-left" || PrefController == "analog-right") {

				Horizontal = AJS.Horizontal ();
				Vertical = AJS.Vertical();

			} else if (PrefController == "touch-zone") {
				int screenW = Screen.width;
				int screenH = Screen.height;

				bool touchRight = false;
				bool touchLeft = false;
				bool touchUp = false;
				bool touchDown = false;

				if (Input.touchCount > 0) {
					Touch[] touches = Input.touches;
					// Each zone is tested on its own, so several touches can set several
					// directions. On a 1000×2000 screen, y from 1400 to 2000 is up and y from 0 to
					// 600 is down. Between those, x from 500 to 1000 is right and x from 0 to 500
					// is left.
					for (int i = 0; i < Input.touchCount; ++i) {
						//Verifica se esta dentro de uma zona
						if (VerificaPos (new Vector2(0, screenH), screenW, screenH*0.30f, touches[i].position)) {
							touchUp = true;
						}
						if (VerificaPos (new Vector2(0, screenH*0.30f), screenW, screenH*0.30f, touches[i].position)) {
							touchDown = true;
						}
						if (VerificaPos (new Vector2 (screenW/2, screenH-screenH*0.30f), screenW / 2, screenH * 0.40f, touches[i].position)) {
							touchRight = true;
						}
						if (VerificaPos (new Vector2(0, screenH-screenH*0.30f), screenW/2, screenH*0.40f, touches[i].position)) {
							touchLeft = true;
						}
					}
				}

				if (touchRight) {
					Horizontal = 1;
				}
				// Checked after right, so with both pressed left wins. In the same way down wins
				// over up.
				if (touchLeft) {
					Horizontal = -1;
				}
				if (touchUp) {
					Vertical = 1;
				}
				if (touchDown) {
					Vertical = -1;
				}

			}

			// Any non-zero axis moves the player by its value. A joystick value of 0.5 moves at
			// half of VelocidadePlayer per second.
			if (Horizontal > 0) {
				Player.transform.Translate ((Horizontal * Vector2.right) * VelocidadePlayer * Time.deltaTime);
			}
			if (Horizontal < 0) {
				Player.transform.Translate (((-Horizontal) * Vector2.left) * VelocidadePlayer * Time.deltaTime);
			}
			if (Vertical > 0) {
				Player.transform.Translate ((Vertical * Vector2.up) * VelocidadePlayer * Time.deltaTime);
			}
			if (Vertical < 0) {
				Player.transform.Translate (((-Vertical) * Vector2.down) * VelocidadePlayer * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Treats PosIni as the top-left corner of a box WD wide that runs HT downward. Touch y grows
	/// upward, and both edges count as inside.
	/// </summary>
	bool VerificaPos (Vector2 PosIni, float WD, float HT, Vector2 PosTouch) {
		Vector2 PosFim = new Vector2 (PosIni.x + WD, PosIni.y - HT);
		if (PosTouch.x >= PosIni.x && PosTouch.x <= PosFim.x && PosTouch.y <= PosIni.y && PosTouch.y >= PosFim.y)
			return true;
		else
			return false;
	}



	public void ShowAnuncio () {

	}

	public void OnRestart() {
		InfOrbs = CameraCena.GetComponent <ContadorOrbs> ();
		InfOrbs.ResetOrbs ();
		transform.position = PIni;
		Toques = 0;
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Enemy") {
			transform.position = PIni;
			Timer = Time.time;
			if (PlayerPrefs.GetInt ("SoundLevel") == 1) {
				audio.PlayOneShot (DeadAudio, 1F);
			}
			InfOrbs = CameraCena.GetComponent <ContadorOrbs> ();
			InfOrbs.ResetOrbs ();

			Toques++;
			ControleAnuncio++;
			// Also adds one to a lifetime death total kept across sessions in PlayerPrefs.
			PlayerPrefs.SetInt ("Toques", PlayerPrefs.GetInt ("Toques") + 1);

			if (ControleAnuncio >= ToquesAnuncio) {
				ControleAnuncio = 0;
				EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
			}
		}
		// Orbs only play a sound here. Their counting is handled by ContadorOrbs.
		if (coll.gameObject.tag == "Orb" && PlayerPrefs.GetInt ("SoundLevel") == 1) {
			audio.PlayOneShot (OrbAudio, 1F);
		}
	}



	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Finish") {
			Star1.enabled = false;
			Star2.enabled = false;
			Star3.enabled = false;

			InfOrbs = CameraCena.GetComponent <ContadorOrbs> ();
			int OrbsAt = InfOrbs.OrbsAtivos;
			ControleFinish CF = coll.GetComponent<ControleFinish> ();
			// The finish does nothing until at least CF.UmaEstrela orbs are active, so numStars
			// below is always 1 or more.
			if (OrbsAt >= CF.UmaEstrela) {
				GUIControl Gui = CameraCena.GetComponent <GUIControl> ();
				Gui.SetMenuFim (true);

				// Only raises the unlocked level and never lowers it.
				if (CF.ProximaFase > PlayerPrefs.GetInt ("IDFase")) {
					PlayerPrefs.SetInt ("IDFase", CF.ProximaFase);
				}

				// Keeps the lowest death count seen for this level.
				if (!PlayerPrefs.HasKey ("DeathScore_" + CF.IDFase)) {
					PlayerPrefs.SetInt ("DeathScore_" + CF.IDFase, Toques);
				} else {
					if (Toques < PlayerPrefs.GetInt ("DeathScore_" + CF.IDFase)) {
						PlayerPrefs.SetInt ("DeathScore_" + CF.IDFase, Toques);
					}
				}

				int numStars = 0;
				if (OrbsAt >= CF.UmaEstrela) {
					numStars = 1;
				}
				if (OrbsAt >= CF.DuasEstrelas) {
					numStars = 2;
				}
				if (OrbsAt >= CF.TresEstrelas) {
					numStars = 3;
				}
				if (numStars > 0) {
					Star1.enabled = true;
				} if (numStars > 1) {
					Star2.enabled = true;
				} if (numStars > 2) {
					Star3.enabled = true;
				}

				Debug.Log("NumStars: " + numStars);
				// Keeps the highest star count seen for this level.
				if (!PlayerPrefs.HasKey ("StarScore_" + CF.IDFase)) {
					PlayerPrefs.SetInt ("StarScore_" + CF.IDFase, numStars);
				} else {
					if (numStars > PlayerPrefs.GetInt ("StarScore_" + CF.IDFase)) {
						PlayerPrefs.SetInt ("StarScore_" + CF.IDFase, numStars);
					}
				}
			}

		}

		if (coll.gameObject.tag == "Portal") {
			// A half-second cooldown, so another Portal trigger entered right after a teleport
			// does not move the player again.
			if (Time.time > TimerPortal + 0.5) {
				TimerPortal = Time.time;
				PortalController Port = coll.gameObject.GetComponent<PortalController> ();
				Vector2 destino = Port.Destino.transform.position;
				transform.position = destino;
			}
		}

	}


}
