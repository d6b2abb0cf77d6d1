/*
 * Drives the stub engine from the console: Main calls Begin once, then hands each input line to
 * Run until input ends or Application.Quit sets Engine.Quitting. Run changes the Engine state that
 * scripts read on later frames, such as axes and the finger, and only Begin and the wait command
 * advance frames. Click and Show act on the objects that are live at that moment.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: registers the scenes, loads "menu", then reads typed commands, one a line,
/// and runs the frames through the engine stand-in.
/// </summary>
public static class Program {

	public static void Main () {
		Begin ();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	public static void Begin () {
		Scenes.Register ();
		Engine.Quitting = false;
		// LoadScene only records the request; this Step loads menu in its first EndOfFrame, then
		// runs Awake, Start and one Update before any command is read.
		SceneManager.LoadScene ("menu");
		Engine.Step ();
	}

	public static void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "") {
		case "click":
			Click (w[1], w.Length > 2 ? w[2] : null);
			break;
		case "key":
			// The value stays for every later frame until another key command changes it.
			Engine.Axes[w[1]] = Number (w[2]);
			break;
		case "touch":
			Engine.Finger = new Vector2 (Number (w[1]), Number (w[2]));
			break;
		case "release":
			Engine.Finger = null;
			break;
		case "wait":
			// Stops early once a script calls Application.Quit.
			for (int i = 0; i < int.Parse (w[1]) && !Engine.Quitting; i++) {
				Engine.Step ();
			}
			break;
		case "show":
			Show ();
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.Saved) {
				Console.WriteLine (pref.Key + " = " + pref.Value);
			}
			break;
		case "":
			break;
		default:
			Console.WriteLine ("Commands: click NAME [ARG], key AXIS VALUE, touch X Y, release, wait N, show, prefs");
			break;
		}
	}

	static float Number (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	/// <summary>A press on a button: the object's Button, else the scene script's public method.</summary>
	static void Click (string name, string arg) {
		Button button = GameObject.Find (name)?.GetComponent<Button> ();
		if (button != null) {
			button.onClick.Invoke ();
			return;
		}
		foreach (MonoBehaviour script in Engine.Live.SelectMany (go => go.GetComponents<MonoBehaviour> ())) {
			// Only methods declared on the script's own class match, not inherited ones; the first
			// script in object order that has one wins.
			MethodInfo method = script.GetType ().GetMethods ().FirstOrDefault (m => m.Name == name && m.DeclaringType == script.GetType ());
			if (method == null) {
				continue;
			}
			// Each parameter receives the same ARG string, converted to its type with invariant
			// culture.
			object[] args = method.GetParameters ().Select (p => Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			try {
				method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.Message);
			}
			return;
		}
		Console.WriteLine ("Nothing to click: " + name);
	}

	static void Show () {
		Console.WriteLine ("Scene " + Engine.SceneName + ", timeScale " + Time.timeScale);
		foreach (GameObject go in Engine.Live) {
			Text text = go.GetComponent<Text> ();
			string off = string.Join (", ", go.GetComponents<Behaviour> ().Where (b => !b.enabled).Select (b => b.GetType ().Name));
			// The angle is shown only when it is non-zero, as degrees from 0 up to 360.
			float angle = go.transform.eulerAngles.z;
			Console.WriteLine ("  " + go.name + " [" + go.tag + "] " + (Vector2)go.transform.position + (angle != 0 ? " turned " + angle.ToString ("0.0") : "")
				+ (text != null ? " \"" + text.text + "\"" : "") + (off != "" ? " off: " + off : ""));
		}
	}
}
