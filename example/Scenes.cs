/*
 * Fills Engine.Scenes with one builder per scene name; the stub's Load runs a builder after it
 * clears the previous scene's non-kept root objects. Builders create GameObjects with names, tags,
 * components and public field values set in code, and UI, Label, Thing and Botao share the setup
 * that repeats. The fifteen level scenes n1 to n15 all get the Level layout, and only the level
 * number changes its name, its exit fields and whether the level-9 movement condition exists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the engine's scenes would, with the names, tags and components the
/// scripts look up and their public fields set as in the inspector. Art is a blank placeholder.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.Scenes["menu"] = () => new GameObject ("Menu").AddComponent<MenuInicial> ();
		Engine.Scenes["options"] = () => new GameObject ("Options").AddComponent<MenuInicial> ();
		Engine.Scenes["config"] = Config;
		Engine.Scenes["controllerConfig"] = () => new GameObject ("ControllerConfig").AddComponent<ControllerConfig> ();
		Engine.Scenes["gameModeConfig"] = () => new GameObject ("GameModeConfig").AddComponent<GameModeConfig> ();
		Engine.Scenes["stats"] = Stats;
		// An empty builder: loading this scene only clears the previous scene's non-kept objects.
		Engine.Scenes["Loading"] = () => { };
		Engine.Scenes["levels"] = Levels;
		// fase copies n on each pass because a C# for loop shares one variable, so lambdas
		// capturing n would all see 16, its value after the loop, and every level scene would
		// build level 16.
		for (int n = 1; n <= 15; n++) {
			int fase = n;
			Engine.Scenes["n" + n] = () => Level (fase);
		}
	}

	static GameObject UI (string name, GameObject parent) {
		GameObject go = new GameObject (name, typeof (RectTransform));
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Text Label (string name, GameObject parent, string tag = "Untagged") {
		GameObject go = UI (name, parent);
		go.tag = tag;
		return go.AddComponent<Text> ();
	}

	/// <summary>
	/// The SpriteRenderer goes on before the BoxCollider2D because the stub's collider takes its
	/// size and offset from the sprite when it is added; the size is then overwritten but the
	/// offset stays, and Blank's centred pivot gives (0.5-0.5)*size = (0,0).
	/// </summary>
	static GameObject Thing (string name, string tag, float x, float y, Sprite sprite, float size, bool trigger = false) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.position = new Vector2 (x, y);
		if (sprite != null) {
			go.AddComponent<SpriteRenderer> ().sprite = sprite;
		}
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (size, size);
		box.isTrigger = trigger;
		return go;
	}

	static Sprite Blank (string name) {
		return new Sprite (name, new Vector2 (0.5f, 0.5f), new Vector2 (0.5f, 0.5f));
	}

	static Button Botao (string name, GameObject parent) {
		GameObject go = UI (name, parent);
		Label ("Text", go);
		return go.AddComponent<Button> ();
	}

	static void Config () {
		Config config = new GameObject ("Config").AddComponent<Config> ();
		config.btnSound = Botao ("btnSound", null);
		config.btnMusic = Botao ("btnMusic", null);
		config.btnSound.onClick.AddListener (config.toggleSound);
		config.btnMusic.onClick.AddListener (config.toggleMusic);
	}

	static void Stats () {
		TelaEstatisticas stats = new GameObject ("Stats").AddComponent<TelaEstatisticas> ();
		stats.TotalFases = 15;
		stats.Toques = Label ("Toques", null);
		stats.Orbs = Label ("Orbs", null);
		stats.Resets = Label ("Resets", null);
		stats.Stars = Label ("Stars", null);
	}

	static void Levels () {
		new GameObject ("Levels").AddComponent<TelaLevels> ();
		for (int n = 1; n <= 15; n++) {
			GameObject level = UI ("LEVEL" + n, null);
			level.AddComponent<Image> ();
			level.AddComponent<Button> ();
			Label ("Text", level);
			foreach (string name in new[] { "Frame1", "Frame2", "Frame3", "Star1", "Star2", "Star3", "Lock" }) {
				// Frames and Lock start enabled and the three Stars start disabled.
				UI (name, level).AddComponent<Image> ().enabled = !name.StartsWith ("Star");
			}
		}
	}

	static void Level (int n) {
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		GUIControl gui = cam.AddComponent<GUIControl> ();
		gui.LevelName = "Level " + n;
		gui.XleftLimit = 0;
		gui.XrightLimit = 8;
		gui.YdownLimit = -2;
		gui.YupLimit = 2;
		gui.audio = cam.AddComponent<AudioSource> ();
		gui.audio.clip = new AudioClip { name = "music" };
		ContadorOrbs contador = cam.AddComponent<ContadorOrbs> ();
		cam.AddComponent<VirtualJoystick> ().enabled = false;

		GameObject player = Thing ("PlayerPref", "Player", 0, 0, Blank ("player"), 0.5f);
		PlayerController pc = player.AddComponent<PlayerController> ();
		pc.VelocidadePlayer = 3;
		pc.DeadAudio = new AudioClip { name = "dead" };
		pc.OrbAudio = new AudioClip { name = "orb" };
		player.AddComponent<AudioSource> ();

		Sprite orbSprite = Blank ("orb");
		foreach (float x in new[] { 2f, 4f, 6f }) {
			Thing ("Orb", "Orb", x, 0, orbSprite, 0.5f).AddComponent<ControleOrbs> ();
		}
		// Engine.Prefab takes this second orb out of the live list, so it is neither found nor
		// collided with; only Instantiate copies made from contador.Orb become live.
		GameObject prefab = Thing ("Orb", "Orb", 0, 0, orbSprite, 0.5f);
		prefab.AddComponent<ControleOrbs> ();
		Engine.Prefab (prefab);
		contador.Orb = prefab;

		GameObject exit = Thing ("Finish", "Finish", 8, 0, Blank ("exit"), 1, true);
		ControleFinish cf = exit.AddComponent<ControleFinish> ();
		cf.IDFase = n;
		// Level 15 gets 0 as its next level; every other n gets n + 1.
		cf.ProximaFase = n == 15 ? 0 : n + 1;
		cf.SprtVM = Blank ("SprtVM");
		cf.SprtVD = Blank ("SprtVD");

		// Only level 9 gets this object; elsewhere condicao is null and the Enemy list is never
		// set.
		CondicaoMovimentoN9 condicao = n == 9 ? new GameObject ("CondicaoMovimento").AddComponent<CondicaoMovimentoN9> () : null;
		GameObject spin = Thing ("EnemySpin", "Enemy", 0, -2, null, 0.5f);
		spin.AddComponent<Spin> ().speed = 90;
		spin.AddComponent<EnemyController> ();
		spin.AddComponent<Animator> ();
		GameObject linear = Thing ("EnemyLinear", "Enemy", -2, 4, null, 0.5f);
		MovLinear movLinear = linear.AddComponent<MovLinear> ();
		movLinear.Posicoes = new[] { new Vector2 (0, 0), new Vector2 (12, 0) };
		movLinear.Velocidade = 0.1f;
		GameObject circular = Thing ("EnemyCircular", "Enemy", 3, -5, null, 0.5f);
		MovCircular movCircular = circular.AddComponent<MovCircular> ();
		movCircular.Posicao = new Vector2 (1, 0);
		movCircular.Velocidade = 0.1f;
		contador.resetObjects = new[] { linear };
		if (condicao != null) {
			condicao.Enemy = new[] { linear, circular };
		}

		GameObject portalA = Thing ("PortalA", "Portal", 0, 2, null, 1, true);
		GameObject portalB = Thing ("PortalB", "Portal", 8, 2, null, 1, true);
		portalA.AddComponent<PortalController> ().Destino = portalB;
		portalB.AddComponent<PortalController> ().Destino = portalA;

		GameObject fundo = new GameObject ("Background");
		// The sprite is 2×2 units and the scale is (5,4), so SpriteRenderer.bounds reports a size
		// of 10×8.
		fundo.transform.position = new Vector2 (10, 6);
		fundo.transform.localScale = new Vector3 (5, 4, 1);
		fundo.AddComponent<SpriteRenderer> ().sprite = new Sprite ("background", new Vector2 (2, 2), new Vector2 (1, 1));
		fundo.AddComponent<RepeatSpriteBoundary> ();

		GameObject hud = UI ("Interface", null);
		hud.tag = "Interface";
		hud.AddComponent<Canvas> ();
		Label ("InfoOrbs", hud, "InfoOrbs");
		Label ("InfoToques", hud, "InfoToques");
		GameObject pausa = UI ("MenuPausa", null);
		pausa.tag = "MenuPausa";
		pausa.AddComponent<Canvas> ();
		GameObject fim = UI ("MenuFim", null);
		fim.tag = "MenuFim";
		fim.AddComponent<Canvas> ();
		// i from 0 to 6 makes Image0 to Image6 and i from 7 to 9 makes Star1 to Star3 under
		// MenuFim.
		for (int i = 0; i < 10; i++) {
			UI (i < 7 ? "Image" + i : "Star" + (i - 6), fim).AddComponent<Image> ();
		}
		GameObject levelName = UI ("LevelName", null);
		levelName.AddComponent<Canvas> ();
		Label ("Text", levelName);

		GameObject analog = UI ("AnalogController", null);
		analog.tag = "AnalogController";
		pc.analogJS = analog.AddComponent<Canvas> ();
		GameObject stick = UI ("Stick", analog);
		// The canvas is already sized to the 800×480 screen at (400,240), so its corner is (0,0);
		// anchorMin (1,0) puts the anchor at (800,0), the stick's pivot lands at (770,30), and
		// with pivot (1,0) and size 150 it spans x 620 to 770 and y 30 to 180. The Canvas, anchors
		// and pivot must be set before anchoredPosition, which reads them.
		RectTransform rt = (RectTransform)stick.transform;
		rt.sizeDelta = new Vector2 (150, 150);
		rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2 (1, 0);
		rt.anchoredPosition = new Vector2 (-30, 30);
		stick.AddComponent<Image> ();
		stick.AddComponent<AnalogVirtualJoystick> ();
		GameObject knob = UI ("Knob", stick);
		((RectTransform)knob.transform).anchoredPosition = Vector2.zero;
		knob.AddComponent<Image> ();
	}
}
