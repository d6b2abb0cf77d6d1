/*
 * Drives the game through a scripted command runner, the way a player would use it. Each test
 * resets the saved preferences, input axes, touch and time scale, then starts the program. It
 * feeds newline-separated commands such as click, key, wait, touch and release. It then checks
 * scene names, object positions, UI labels, saved preferences and the console text captured while
 * the commands ran. PlayerPrefs, Engine and Time are static and shared by every test, so the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as a player would and types its commands; the example's scenes join
/// the game's scripts as the engine's scenes do.
/// </summary>
public class GameTests {
	/// <summary>
	/// Holds down long enough for the player to die, then lets go. Prepending it to a route makes
	/// that run count one death.
	/// </summary>
	const string Death = "key Vertical -1\nwait 80\nkey Vertical 0";
	/// <summary>
	/// Holding right for 200 waits takes all three orbs on level 1 and reaches the exit, which
	/// gives three stars.
	/// </summary>
	const string ThreeStars = "key Horizontal 1\nwait 200";
	// Takes the first orb, goes round the others one unit up, and comes down onto the exit.
	const string OneStar = "key Horizontal 1\nwait 93\nkey Horizontal 0\nkey Vertical 1\nwait 20\nkey Vertical 0\nkey Horizontal 1\nwait 100\nkey Horizontal 0\nkey Vertical -1\nwait 10";

	/// <summary>
	/// Seeds values straight into the saved dictionary after clearing it. Time scale goes back to 1
	/// because earlier tests leave it at 0 after pausing or finishing. Begin runs inside Run so its
	/// printing is captured and dropped.
	/// </summary>
	static void Start (params (string key, object value)[] prefs) {
		PlayerPrefs.DeleteAll ();
		foreach (var pref in prefs) {
			PlayerPrefs.Saved[pref.key] = pref.value;
		}
		Engine.Axes.Clear ();
		Engine.Finger = null;
		Time.timeScale = 1;
		Run ("", Program.Begin);
	}

	/// <summary>
	/// The two appended entries are written after the caller's, so they override any same-named key
	/// the caller passes. The second wait lets the Loading scene hand over to the level scene.
	/// </summary>
	static void Level (string controller, params (string key, object value)[] prefs) {
		Start (prefs.Append (("system-configured", 1)).Append (("Controller", controller)).ToArray ());
		Run ("click Jogar\nwait 2");
	}

	/// <summary>Types the commands and gives back what the example printed meanwhile.</summary>
	static string Run (string commands, Action first = null) {
		// The real writer is kept so the finally block can put it back even when a command throws.
		// Otherwise every later test would write into a dead buffer.
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			// Runs before the commands and is captured too, which is how Start hides the startup
			// output.
			first?.Invoke ();
			// Splitting an empty string gives one empty line, so Program.Run is still called once
			// with "" when Start passes no commands.
			foreach (string line in commands.Split ('\n')) {
				Program.Run (line);
			}
		} finally {
			Console.SetOut (stdout);
		}
		return output.ToString ();
	}

	static Vector3 Pos (string name) { return GameObject.Find (name).transform.position; }
	static float Turned (string name) { return GameObject.Find (name).transform.eulerAngles.z; }
	static Text Label (string name) { return GameObject.Find (name).GetComponentInChildren<Text> (); }
	static bool On<T> (string name) where T : Behaviour { return GameObject.Find (name).GetComponent<T> ().enabled; }
	static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	/// <summary>
	/// Splitting on the part gives one more piece than there are matches: "x Sound: orb y" splits
	/// into 2 pieces, so the count is 1.
	/// </summary>
	static int Count (string text, string part) { return text.Split (part).Length - 1; }

	static void Near (Vector2 expected, Vector2 actual) {
		// Compares positions by distance with a 0.01 tolerance, so small float drift from movement
		// steps doesn't fail a test.
		Assert.True ((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void FirstStart_WritesOnlyMissingDefaults_AndPreparesNoMoreInterstitials () {
		// The seeded IDFase 4 and SoundLevel 0 must survive startup, while the other keys get
		// defaults (MusicLevel 1, the rest 0).
		Start (("IDFase", 4), ("SoundLevel", 0));
		Assert.Equal (new object[] { 4, 0, 0, 0, 0, 1, 0 }, new[] { "IDFase", "Toques", "Orbs", "Refreshs", "SoundLevel", "MusicLevel", "NoobMode" }.Select (k => PlayerPrefs.Saved[k]));
		Assert.NotNull (EasyGoogleMobileAds.GetInterstitialManager ().GetInterstitial ());
		string back = Run ("click Estats\nwait 2\nclick ExitEstats\nwait 2");
		Assert.Equal ("menu", Engine.SceneName);
		Assert.DoesNotContain ("prepared", back);
	}

	[Fact]
	public void Play_OpensControllerSetupUntilConfigured_ThenTheSavedLevelThroughLoading () {
		Start ();
		// Without system-configured the first Play goes to controller setup; with it, Play goes to
		// the saved level n3.
		Assert.Contains ("Scene: Loading\nScene: controllerConfig", Run ("click Jogar\nwait 2"));
		Start (("system-configured", 1), ("IDFase", 3));
		Assert.Contains ("Scene: Loading\nScene: n3", Run ("click Jogar\nwait 2"));
	}

	[Fact]
	public void Options_ToggleSoundAndMusic_AndOpenTheSetupScenes () {
		Start ();
		Run ("click ConfigMenu\nwait 2\nclick btnSound\nclick btnMusic\nwait 1");
		Assert.Equal ("SOUND: NO", Label ("btnSound").text);
		Assert.Equal ("MUSIC: NO", Label ("btnMusic").text);
		Run ("click btnSound\nwait 1");
		Assert.Equal ("SOUND: YES", Label ("btnSound").text);
		// Music stays off after sound is turned back on, so the two toggles are independent.
		Assert.Equal (0, Pref ("MusicLevel"));
		Run ("click toggleNoob\nwait 1");
		Assert.Equal ("gameModeConfig", Engine.SceneName);
		Run ("click SetNoobMode 0\nwait 2\nclick ConfigMenu\nwait 2\nclick toggleController\nwait 1");
		Assert.Equal ("controllerConfig", Engine.SceneName);
		// Sound was on (1) and music off (0) before the options-scene toggles, so both flip,
		// giving 0 and 1.
		Run ("click SetController touch-zone\nwait 2\nclick ConfigMenu\nwait 2\nclick VoltarMenu\nwait 2\nclick OpenOptions\nwait 2\nclick toggleSound\nclick toggleMusic");
		Assert.Equal ("options", Engine.SceneName);
		Assert.Equal (new[] { 0, 1 }, new[] { Pref ("SoundLevel"), Pref ("MusicLevel") });
	}

	[Fact]
	public void LevelList_OpensLevelsByTotalStars_AndShowsEachLevelsStars () {
		// Five levels with 2 stars each make a total of 10 stars.
		Start (Enumerable.Range (1, 5).Select (n => ("StarScore_" + n, (object)2)).ToArray ());
		Run ("click LevelsMenu\nwait 2");
		// After the first four images, two of the next four are on, matching the 2 stars saved for
		// level 1.
		Assert.Equal (new[] { true, true, false, false }, GameObject.Find ("LEVEL1").GetComponentsInChildren<Image> ().Skip (4).Select (i => i.enabled));
		// Image 7 is off on LEVEL5 and on on LEVEL6. Clicking LEVEL6 then leaves the list open
		// while LEVEL5 loads, so 10 stars open level 5 but not level 6.
		Assert.False (GameObject.Find ("LEVEL5").GetComponentsInChildren<Image> ()[7].enabled);
		Assert.True (GameObject.Find ("LEVEL6").GetComponentsInChildren<Image> ()[7].enabled);
		Run ("click LEVEL6\nwait 2");
		Assert.Equal ("levels", Engine.SceneName);
		Run ("click LEVEL5\nwait 2");
		Assert.Equal ("n5", Engine.SceneName);
	}

	[Fact]
	public void Statistics_ShowTheCounters_AndTheSumOfStars () {
		Start (("Toques", 7), ("Orbs", 5), ("Refreshs", 2), ("StarScore_1", 3), ("StarScore_15", 1));
		Run ("click Estats\nwait 2");
		// The Stars label is 3 + 1 = 4, summed over the saved StarScore keys.
		Assert.Equal (new[] { "7", "5", "2", "4" }, new[] { "Toques", "Orbs", "Resets", "Stars" }.Select (n => Label (n).text));
		Run ("click ExitEstats\nwait 2");
		Assert.Equal ("menu", Engine.SceneName);
	}

	[Fact]
	public void Quit_EndsTheRun () {
		Start ();
		Run ("click Quit");
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void ChooseControls_ThenPlayStartsTheLevelWithThem () {
		Start ();
		// Choosing a controller returns to the menu, and the next Play goes through Loading into
		// level 1.
		string run = Run ("click Jogar\nwait 2\nclick SetController touch-zone\nwait 2\nclick Jogar\nwait 2");
		Assert.Contains ("Scene: menu\nScene: Loading\nScene: n1", run);
		Assert.False (On<Canvas> ("AnalogController"));
		Level ("analog-left");
		Assert.True (On<Canvas> ("AnalogController"));
		Assert.Equal (new Vector2 (30, 30), (Vector2)Pos ("Stick"));
	}

	[Fact]
	public void ChooseGameMode_NoobModeHalvesTheEnemiesSpeed () {
		float[] moved = new float[2], turned = new float[2];
		// Plays level 1 twice, with noob mode off and then on, and measures how far the linear
		// enemy moves and the spinning enemy turns in the same 60 waits.
		for (int noob = 0; noob < 2; noob++) {
			Start (("system-configured", 1));
			Run ("click ConfigMenu\nwait 2\nclick toggleNoob\nwait 1\nclick SetNoobMode " + noob + "\nwait 2\nclick Jogar\nwait 2");
			Assert.Equal (noob == 1, GameObject.Find ("EnemySpin").GetComponent<Animator> ().GetBool ("noobMode"));
			float x = Pos ("EnemyLinear").x, angle = Turned ("EnemySpin");
			Run ("wait 60");
			moved[noob] = Pos ("EnemyLinear").x - x;
			turned[noob] = Turned ("EnemySpin") - angle;
		}
		Assert.Equal (moved[0] / 2, moved[1], 3);
		// The spin drops from 90 to 45 degrees.
		Assert.Equal (new[] { 90f, 45f }, turned.Select (t => (float)Math.Round (t, 2)));
	}

	[Fact]
	public void Move_WithKeys_AfterTheStartDelay_WithTheCameraInsideItsLimits () {
		Level ("touch-zone");
		Assert.Equal ("Level 1", Label ("LevelName").text);
		// The player doesn't move during the first 40 waits because of the start delay.
		Run ("key Horizontal -1\nwait 40");
		Assert.Equal (0, Pos ("PlayerPref").x);
		Run ("wait 20");
		float x = Pos ("PlayerPref").x;
		Run ("wait 60");
		// Over 60 waits the player moves 3 units, 0.05 per wait, while the camera stays at x 0.
		Assert.Equal (x - 3, Pos ("PlayerPref").x, 3);
		Assert.Equal (0, Pos ("Main Camera").x);
		Assert.True (On<Canvas> ("LevelName"));
		// The level-name banner hides within the next 260 waits.
		Run ("wait 260");
		Assert.False (On<Canvas> ("LevelName"));
	}

	[Fact]
	public void Move_WithTouches_InEachControllerMode () {
		Level ("touch-zone");
		Run ("wait 45");
		// Each tuple is a screen point and the expected direction. Ten waits at 0.05 per wait give
		// 0.5 units along it: up, right, left, then down.
		foreach (var zone in new[] { (400, 400, 0, 1), (600, 240, 1, 0), (200, 240, -1, 0), (400, 50, 0, -1) }) {
			Vector2 before = Pos ("PlayerPref");
			Run ("touch " + zone.Item1 + " " + zone.Item2 + "\nwait 10\nrelease");
			Near (new Vector2 (zone.Item3, zone.Item4) * 0.5f, (Vector2)Pos ("PlayerPref") - before);
		}
		Level ("analog-left");
		// Dragging the stick right moves the player 20 × 0.05 = 1 unit. After release the player
		// stays at (1, 0), so the stick no longer drives it.
		Run ("wait 45\ntouch 105 105\nwait 1\ntouch 180 105\nwait 20");
		Near (new Vector2 (1, 0), Pos ("PlayerPref"));
		Run ("release\nwait 20");
		Near (new Vector2 (1, 0), Pos ("PlayerPref"));
		Level ("analog-float");
		// The floating stick is placed where the touch starts and dragged upward; the expected
		// height after release is 0.6.
		Run ("wait 45\ntouch 400 240\nwait 1\ntouch 400 300\nwait 20\nrelease\nwait 5");
		Assert.Equal (0.6f, Pos ("PlayerPref").y, 3);
	}

	[Fact]
	public void CollectOrbs_CountsThem_AndPlaysTheOrbSoundOnlyWithSoundOn () {
		Level ("touch-zone");
		// The first orb turns the counter red and changes the exit sprite from SprtVM to SprtVD.
		// Only one orb sound is printed.
		string run = Run ("key Horizontal 1\nwait 80");
		Assert.Equal ("1/3", Label ("Interface").text);
		Assert.Equal (Color.red, Label ("Interface").color);
		Assert.Equal ("SprtVD", GameObject.Find ("Finish").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (1, Count (run, "Sound: orb"));
		// With all three orbs the counter turns black, and the Orbs total is saved.
		Run ("wait 90");
		Assert.Equal ("3/3", Label ("Interface").text);
		Assert.Equal (Color.black, Label ("Interface").color);
		Assert.Equal (3, Pref ("Orbs"));
		Level ("touch-zone", ("SoundLevel", 0));
		Assert.Equal ("SprtVM", GameObject.Find ("Finish").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.DoesNotContain ("Sound: orb", Run ("key Horizontal 1\nwait 80"));
		// The orb total counts collected orbs even with sound off; Start cleared it, so it reads 1
		// here.
		Assert.Equal (1, Pref ("Orbs"));
	}

	[Fact]
	public void Die_ResetsThePlayerOrbsAndObjects_CountsIt_AndEveryTenthShowsAnInterstitial () {
		Level ("touch-zone");
		Run ("key Horizontal 1\nwait 80\nkey Horizontal -1\nwait 37\nkey Horizontal 0\nwait 1");
		Assert.Equal ("1/3", Label ("Interface").text);
		float enemyX = Pos ("EnemyLinear").x;
		// The down key is never released, so the player keeps dying. Each death puts the player at
		// the origin, clears taken orbs and resets the enemies.
		string death = Run ("key Vertical -1\nwait 40");
		Assert.Equal (Vector3.zero, Pos ("PlayerPref"));
		Assert.Equal ("0/3", Label ("Interface").text);
		Assert.Equal ("1", Label ("InfoToques").text);
		Assert.True (Pos ("EnemyLinear").x < enemyX);
		Assert.Equal (1, Pref ("Toques"));
		Assert.Equal (1, Count (death, "Sound: dead"));
		string deaths = "";
		// Deaths go in steps of single waits so the output can be split at the ninth and tenth
		// death. Only reaching 10 prints an interstitial.
		while (Pref ("Toques") < 9) {
			deaths += Run ("wait 1");
		}
		Assert.DoesNotContain ("Ad:", deaths);
		while (Pref ("Toques") < 10) {
			deaths += Run ("wait 1");
		}
		Assert.Contains ("Ad: interstitial shown", deaths);
		Level ("touch-zone", ("SoundLevel", 0));
		Assert.DoesNotContain ("Sound: dead", Run (Death));
	}

	[Fact]
	public void Finish_NeedsOneOrb_GivesStarsByOrbs_AndKeepsTheBestScores () {
		Level ("touch-zone");
		// This route reaches the exit at (8, 0.1) with no orb. Time keeps running and no star
		// score is saved, so the exit needs at least one orb.
		Run ("key Vertical 1\nwait 70\nkey Vertical -1\nwait 40");
		Near (new Vector2 (8, 0.1f), Pos ("PlayerPref"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (PlayerPrefs.HasKey ("StarScore_1"));
		Level ("touch-zone");
		Run (ThreeStars);
		Assert.Equal (0, Time.timeScale);
		Assert.True (On<Canvas> ("MenuFim"));
		Assert.Equal (new[] { true, true, true }, new[] { "Star1", "Star2", "Star3" }.Select (On<Image>));
		// Three stars, no deaths, and the saved level moves on to 2.
		Assert.Equal (new[] { 3, 0, 2 }, new[] { Pref ("StarScore_1"), Pref ("DeathScore_1"), Pref ("IDFase") });
		Level ("touch-zone", ("StarScore_1", 3), ("DeathScore_1", 0));
		// This run has one death and one star, so only Star1 shows. The saved 3 stars and 0 deaths
		// stay because only better scores replace them.
		Run (Death + "\n" + OneStar);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { true, false, false }, new[] { "Star1", "Star2", "Star3" }.Select (On<Image>));
		Assert.Equal (new[] { 3, 0 }, new[] { Pref ("StarScore_1"), Pref ("DeathScore_1") });
	}

	[Fact]
	public void NextLevel_LoadsTheNextLevelWhenTheStarsAllow_ElseTheList_AndTheMenuAfterTheLast () {
		Level ("touch-zone");
		// From level 1 the next button loads n2.
		Run (ThreeStars + "\nclick ProximaFase\nwait 2");
		Assert.Equal ("n2", Engine.SceneName);
		Level ("touch-zone", ("IDFase", 5));
		// From level 5 the save button opens the list and stores level 6.
		Run (ThreeStars + "\nclick SalvaFase\nwait 2");
		Assert.Equal ("levels", Engine.SceneName);
		Assert.Equal (6, Pref ("IDFase"));
		Level ("touch-zone", ("IDFase", 15));
		// After level 15 the next button goes to the menu, and Play still loads n15.
		Run (ThreeStars + "\nclick ProximaFase\nwait 2");
		Assert.Equal ("menu", Engine.SceneName);
		Level ("touch-zone", ("IDFase", 15));
		Run (ThreeStars + "\nclick SalvaFase\nwait 2\nclick Jogar\nwait 2");
		Assert.Equal ("n15", Engine.SceneName);
	}

	[Fact]
	public void Pause_StopsTime_AndRestartPutsEverythingBack () {
		Level ("touch-zone");
		// While paused the held key doesn't move the player, and the pause canvas replaces the
		// in-game interface.
		Run ("click PauseGame\nkey Horizontal 1\nwait 60");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { true, false }, new[] { On<Canvas> ("MenuPausa"), On<Canvas> ("Interface") });
		Assert.Equal (Vector3.zero, Pos ("PlayerPref"));
		// Resuming, dying once and taking one orb give the counters that Restart should clear.
		Run ("key Horizontal 0\nclick PlayGame\n" + Death + "\nkey Horizontal 1\nwait 80\nkey Horizontal 0");
		Assert.Equal (new[] { false, true }, new[] { On<Canvas> ("MenuPausa"), On<Canvas> ("Interface") });
		Assert.Equal (new[] { "1/3", "1" }, new[] { Label ("Interface").text, Label ("InfoToques").text });
		string restart = Run ("click PauseGame\nclick RestartGame\nwait 1");
		// Restart prints an interstitial, resets orbs, deaths and player position, and adds one to
		// Refreshs.
		Assert.Contains ("Ad: interstitial shown", restart);
		Assert.Equal (new[] { "0/3", "0" }, new[] { Label ("Interface").text, Label ("InfoToques").text });
		Assert.Equal (Vector3.zero, Pos ("PlayerPref"));
		Assert.Equal (1, Pref ("Refreshs"));
		// Leaving the pause menu for the menu or the level list sets time back to 1.
		Run ("click PauseGame\nclick MainMenu\nwait 2");
		Assert.Equal ("menu", Engine.SceneName);
		Assert.Equal (1, Time.timeScale);
		Level ("touch-zone");
		Run ("click PauseGame\nclick LevelsMenu\nwait 2");
		Assert.Equal ("levels", Engine.SceneName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Portal_TakesThePlayerToItsDestino_WithoutBouncingBack () {
		Level ("touch-zone");
		// Going up reaches a portal that moves the player to x 8. It is still there 60 waits
		// later, so it isn't sent back.
		Run ("key Vertical 1\nwait 75\nkey Vertical 0");
		Assert.Equal (8, Pos ("PlayerPref").x);
		Run ("wait 60");
		Assert.Equal (8, Pos ("PlayerPref").x);
	}

	[Fact]
	public void Enemies_MoveAlongTheirPaths_AndOnLevel9OnlyOnceTheOrbsAreTaken () {
		Level ("touch-zone");
		Run ("wait 600");
		// The linear enemy is near x 8 after 600 waits and again 240 waits later.
		Assert.Equal (8, Pos ("EnemyLinear").x, 1);
		Run ("wait 240");
		Assert.Equal (8, Pos ("EnemyLinear").x, 1);
		Vector2 centre = new Vector2 (4, -5);
		Vector2 before = Pos ("EnemyCircular");
		Run ("wait 60");
		// The circular enemy stays 1 unit from (4, -5) while moving.
		Assert.Equal (1, ((Vector2)Pos ("EnemyCircular") - centre).magnitude, 3);
		Assert.NotEqual (before, (Vector2)Pos ("EnemyCircular"));
		Level ("touch-zone", ("IDFase", 9));
		// On level 9 both enemies stay at their start points while orbs remain. They move once the
		// route has taken the orbs.
		Run ("key Horizontal 1\nwait 150");
		Assert.Equal (new Vector2 (-2, 4), (Vector2)Pos ("EnemyLinear"));
		Assert.Equal (new Vector2 (3, -5), (Vector2)Pos ("EnemyCircular"));
		Run ("wait 20\nkey Horizontal 0\nwait 60");
		Assert.True (Pos ("EnemyLinear").x > -1.1f);
		Assert.NotEqual (new Vector2 (3, -5), (Vector2)Pos ("EnemyCircular"));
	}

	[Fact]
	public void Background_IsCoveredWithCopiesOfItsSprite_AndAWrongPivotIsReported () {
		Level ("touch-zone");
		GameObject background = GameObject.Find ("Background");
		// Ten sprite renderers are found from Background down, while Background's own renderer is
		// off.
		Assert.Equal (10, background.GetComponentsInChildren<SpriteRenderer> ().Length);
		Assert.False (background.GetComponent<SpriteRenderer> ().enabled);
		GameObject centred = new GameObject ("Centred");
		// A sprite with a centred pivot (0.5, 0.5) makes RepeatSpriteBoundary print its warning on
		// the next wait.
		centred.AddComponent<SpriteRenderer> ().sprite = new Sprite ("centred", new Vector2 (2, 2), new Vector2 (0.5f, 0.5f));
		centred.AddComponent<RepeatSpriteBoundary> ();
		Assert.Contains ("You forgot change the sprite pivot to Top Right.", Run ("wait 1"));
	}
}
