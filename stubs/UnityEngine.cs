// A plain stand-in of the Unity engine, not Unity itself: only the types and members that src/ and
// example/ call, doing what their callers expect, so that the game's scripts build and run here.
// Engine is the part the example drives in the engine's place: frames, scenes, axes, touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Engine {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float> ();
		public static Vector2? Finger;
		public static string SceneName = "";
		public static bool Quitting;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
		internal static string sceneToLoad;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static MonoBehaviour pressed;
		static Vector2 lastFinger;
		static bool down;

		public static IEnumerable<GameObject> Live { get { return objects.ToList (); } }

		/// <summary>Takes a built object out of the scene, as a prefab that only Instantiate copies.</summary>
		public static void Prefab (GameObject go) {
			Remove (go);
		}

		/// <summary>Runs one frame of 1/60 s. What was asked between frames is done first, as at the end of a frame.</summary>
		public static void Step () {
			EndOfFrame ();
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts ();
			// Awake runs only on the next Step for objects made during or between frames; Unity
			// calls Awake at once inside AddComponent or Instantiate.
			foreach (MonoBehaviour mb in scripts.Where (s => !s.awoken)) {
				mb.awoken = true;
				Send (mb, "Awake");
			}
			foreach (MonoBehaviour mb in scripts.Where (s => !s.started)) {
				if (mb.enabled) {
					mb.started = true;
					Send (mb, "Start");
				}
			}
			Pointer ();
			foreach (MonoBehaviour mb in Scripts ()) {
				if (mb.started && mb.enabled) {
					Send (mb, "Update");
				}
			}
			foreach (var co in coroutines.ToList ()) {
				if (!co.Key.gameObject.live || !Run (co.Value)) {
					coroutines.Remove (co);
				}
			}
			Contacts ();
			EndOfFrame ();
		}

		static void EndOfFrame () {
			foreach (GameObject go in destroyed.ToList ()) {
				Remove (go);
			}
			destroyed.Clear ();
			if (sceneToLoad != null) {
				Load ();
			}
		}

		static List<MonoBehaviour> Scripts () {
			return objects.ToList ().SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToList ();
		}

		internal static void Send (Component c, string message, params object[] args) {
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select (a => a.GetType ()).ToArray (), null);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		internal static bool Run (IEnumerator routine) {
			try {
				return routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
				return false;
			}
		}

		/// <summary>The finger's presses, drags and lifts on UI handlers, as the event system sends them.</summary>
		static void Pointer () {
			if (Finger.HasValue && !down) {
				foreach (MonoBehaviour mb in Scripts ()) {
					RectTransform rt = mb.transform as RectTransform;
					// The press goes to the last matching script in object order, found by rect
					// bounds alone; Unity's event system picks the front-most raycast target
					// instead.
					if (mb is IPointerDownHandler && mb.enabled && rt != null && rt.Contains (Finger.Value) && UnderCanvas (mb.transform)) {
						pressed = mb;
					}
				}
				(pressed as IPointerDownHandler)?.OnPointerDown (new PointerEventData { position = Finger.Value });
			} else if (Finger.HasValue && Finger.Value != lastFinger && pressed is IDragHandler && pressed.gameObject.live) {
				((IDragHandler)pressed).OnDrag (new PointerEventData { position = Finger.Value });
			} else if (!Finger.HasValue && pressed != null) {
				if (pressed is IPointerUpHandler && pressed.gameObject.live) {
					((IPointerUpHandler)pressed).OnPointerUp (new PointerEventData { position = lastFinger });
				}
				pressed = null;
			}
			down = Finger.HasValue;
			lastFinger = Finger.GetValueOrDefault (lastFinger);
		}

		static bool UnderCanvas (Transform t) {
			List<Canvas> canvases = new List<Canvas> ();
			for (; t != null; t = t.parent) {
				canvases.AddRange (t.GetComponents<Canvas> ());
			}
			return canvases.Count > 0 && canvases.All (c => c.enabled);
		}

		static void Contacts () {
			List<Collider2D> colliders = objects.SelectMany (go => go.GetComponents<Collider2D> ()).ToList ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps (b)) {
						continue;
					}
					now.Add ((a, b));
					if (contacts.Contains ((a, b))) {
						continue;
					}
					// Only Enter messages are sent, with no Stay or Exit, no rigidbody needed and
					// no push-back between solid colliders, unlike Unity's 2D physics.
					if (a.isTrigger || b.isTrigger) {
						Broadcast (a.gameObject, "OnTriggerEnter2D", b);
						Broadcast (b.gameObject, "OnTriggerEnter2D", a);
					} else {
						Broadcast (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Broadcast (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			contacts = now;
		}

		static void Broadcast (GameObject go, string message, object arg) {
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ()) {
				Send (mb, message, arg);
			}
		}

		static void Remove (GameObject go) {
			foreach (Transform t in go.transform.Tree ()) {
				t.gameObject.live = false;
				objects.Remove (t.gameObject);
			}
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove (go.transform);
			}
		}

		static void Load () {
			string name = sceneToLoad;
			sceneToLoad = null;
			if (!Scenes.ContainsKey (name)) {
				Debug.LogError ("Scene '" + name + "' is not among the scenes that can be loaded.");
				return;
			}
			foreach (GameObject go in objects.Where (o => o.transform.parent == null && !o.kept).ToList ()) {
				Remove (go);
			}
			SceneName = name;
			Console.WriteLine ("Scene: " + name);
			Scenes[name] ();
		}
	}

	/// <summary>
	/// Equality here is plain reference equality, so a destroyed object stays non-null; in Unity,
	/// == makes destroyed objects compare equal to null.
	/// </summary>
	public class Object {
		/// <summary>
		/// Every object has its own name here, so a component's name is not its GameObject's name
		/// as it is in Unity.
		/// </summary>
		public string name { get; set; }

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}

		/// <summary>
		/// Only GameObjects are queued for removal; destroying a component does nothing here, while
		/// Unity removes that component.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject) {
				Engine.destroyed.Add ((GameObject)obj);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws InvalidCastException
		/// here; Unity would clone the component's whole object and return the copied component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			return (T)(Object)((GameObject)(Object)original).Clone (null);
		}

		/// <summary>
		/// The rotation argument is ignored; Unity sets the copy's rotation from it.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate (original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool live = true, kept;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name, params Type[] components) {
			this.name = name;
			// Of the component types given, only RectTransform is honoured; Unity also adds the
			// other listed components.
			transform = components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			c.OnAdded ();
			return c;
		}

		public T GetComponent<T> () {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.Prepend<Component> (transform).OfType<T> ().ToArray ();
		}

		public T[] GetComponentsInChildren<T> () {
			return transform.Tree ().SelectMany (t => t.gameObject.GetComponents<T> ()).ToArray ();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (go => go.tag == tag).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		/// <summary>Copies the object, its components' field values and its children into the scene.</summary>
		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.transform = (Transform)transform.Copy ();
			copy.transform.gameObject = copy;
			copy.transform.children = new List<Transform> ();
			copy.transform.parentRef = null;
			copy.transform.local = parent == null ? transform.position : transform.local;
			copy.transform.SetParentLocal (parent);
			foreach (Component c in components) {
				Component cc = (Component)c.Copy ();
				cc.gameObject = copy;
				if (cc is MonoBehaviour) {
					((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = false;
				}
				copy.components.Add (cc);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal virtual void OnAdded () {
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			// Whatever the routine yields, it resumes one frame later here; Unity honours yield
			// instructions such as WaitForSeconds.
			if (Engine.Run (routine)) {
				Engine.coroutines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (this, routine));
			}
		}
	}

	public class Transform : Component {
		internal Vector3 local;
		internal float angle;
		internal Transform parentRef;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);

		float worldAngle { get { return angle + (parentRef == null ? 0 : parentRef.worldAngle); } }

		static Vector3 Turn (Vector3 v, float degrees) {
			double r = degrees * Math.PI / 180;
			return new Vector3 ((float)(v.x * Math.Cos (r) - v.y * Math.Sin (r)), (float)(v.x * Math.Sin (r) + v.y * Math.Cos (r)), v.z);
		}

		public Vector3 position {
			// A parent's localScale is not applied to child positions here, unlike Unity.
			get { return parentRef == null ? local : parentRef.position + Turn (local, parentRef.worldAngle); }
			set { local = parentRef == null ? value : Turn (value - parentRef.position, -parentRef.worldAngle); }
		}

		public Transform parent {
			get { return parentRef; }
			set {
				Vector3 world = position;
				SetParentLocal (value);
				position = world;
			}
		}

		internal void SetParentLocal (Transform value) {
			parentRef?.children.Remove (this);
			parentRef = value;
			value?.children.Add (this);
		}

		public void Translate (Vector3 translation) {
			position += Turn (translation, worldAngle);
		}

		/// <summary>
		/// Only z rotation exists here, and eulerAngles cannot be set, unlike Unity's Transform.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3 (0, 0, (worldAngle % 360 + 360) % 360); } }

		/// <summary>
		/// x and y are ignored; Unity rotates around all three axes.
		/// </summary>
		public void Rotate (float x, float y, float z) {
			angle += z;
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		internal IEnumerable<Transform> Tree () {
			yield return this;
			foreach (Transform child in children.ToList ()) {
				foreach (Transform t in child.Tree ()) {
					yield return t;
				}
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchorMin = new Vector2 (0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2 (0.5f, 0.5f);
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2 (100, 100);

		Vector2 Corner { get { return new Vector2 (position.x - pivot.x * sizeDelta.x, position.y - pivot.y * sizeDelta.y); } }

		/// <summary>The pivot's place from the anchor point on the parent's rect (or the screen).</summary>
		public Vector2 anchoredPosition {
			get { return (Vector2)position - Anchor (); }
			set { position = value + Anchor (); }
		}

		Vector2 Anchor () {
			RectTransform p = parent as RectTransform;
			Vector2 size = p == null ? new Vector2 (Screen.width, Screen.height) : p.sizeDelta;
			Vector2 corner = p == null ? Vector2.zero : p.Corner;
			return new Vector2 (corner.x + anchorMin.x * size.x, corner.y + anchorMin.y * size.y);
		}

		internal bool Contains (Vector2 point) {
			Vector2 c = Corner;
			return point.x >= c.x && point.x <= c.x + sizeDelta.x && point.y >= c.y && point.y <= c.y + sizeDelta.y;
		}
	}

	public static class RectTransformUtility {
		/// <summary>
		/// Ignores cam, rotation and scale and always returns true; Unity's version returns false
		/// when the point's ray misses the rectangle's plane.
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) {
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 left { get { return new Vector2 (-1, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 down { get { return new Vector2 (0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
		public Vector2 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }

		public static float Distance (Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return a * d; }
		/// <summary>
		/// The comparison is exact; Unity's Vector2 == treats vectors as equal when they differ by
		/// a tiny amount.
		/// </summary>
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector2 && this == (Vector2)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode (); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static float GetAxis (string axisName) {
			return Engine.Axes.TryGetValue (axisName, out float value) ? value : 0;
		}

		/// <summary>
		/// GetAxis gives the set value at once here; Unity smooths keyboard axes in GetAxis, and
		/// only GetAxisRaw returns them unsmoothed.
		/// </summary>
		public static float GetAxisRaw (string axisName) {
			return GetAxis (axisName);
		}

		public static int touchCount { get { return Engine.Finger.HasValue ? 1 : 0; } }
		public static Touch[] touches { get { return Engine.Finger.HasValue ? new[] { new Touch { position = Engine.Finger.Value } } : new Touch[0]; } }
	}

	public static class Screen {
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> Saved = new SortedDictionary<string, object> ();

		public static int GetInt (string key) { return Saved.TryGetValue (key, out object v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { Saved[key] = value; }
		public static string GetString (string key) { return Saved.TryGetValue (key, out object v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { Saved[key] = value; }
		public static bool HasKey (string key) { return Saved.ContainsKey (key); }
		public static void DeleteAll () { Saved.Clear (); }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.sceneToLoad = name;
		}

		public static void Quit () {
			Engine.Quitting = true;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Console.WriteLine ("Sound: " + clip?.name);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			Console.WriteLine ("Sound: " + clip?.name);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
	}

	public class Camera : Behaviour {
	}

	public class Canvas : Behaviour {
		// A screen-space canvas covers the whole screen.
		internal override void OnAdded () {
			RectTransform rt = transform as RectTransform;
			if (rt != null) {
				rt.sizeDelta = new Vector2 (Screen.width, Screen.height);
				rt.position = new Vector2 (Screen.width / 2f, Screen.height / 2f);
			}
		}
	}

	public class Sprite : Object {
		public Vector2 size, pivot;

		public Sprite (string name, Vector2 size, Vector2 pivot) {
			this.name = name;
			this.size = size;
			this.pivot = pivot;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;

		public Bounds bounds {
			get { return new Bounds { size = new Vector3 (sprite.size.x * transform.localScale.x, sprite.size.y * transform.localScale.y, 0) }; }
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other) {
			Vector3 s = transform.localScale, os = other.transform.localScale;
			float x = transform.position.x + offset.x * s.x - other.transform.position.x - other.offset.x * os.x;
			float y = transform.position.y + offset.y * s.y - other.transform.position.y - other.offset.y * os.y;
			return Math.Abs (x) < (Math.Abs (size.x * s.x) + Math.Abs (other.size.x * os.x)) / 2 && Math.Abs (y) < (Math.Abs (size.y * s.y) + Math.Abs (other.size.y * os.y)) / 2;
		}
	}

	public class BoxCollider2D : Collider2D {
		internal override void OnAdded () {
			Sprite sprite = GetComponent<SpriteRenderer> ()?.sprite;
			if (sprite != null) {
				size = sprite.size;
				offset = new Vector2 ((0.5f - sprite.pivot.x) * sprite.size.x, (0.5f - sprite.pivot.y) * sprite.size.y);
			}
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public enum SpriteAlignment {
		Center, TopLeft, TopCenter, TopRight, LeftCenter, RightCenter, BottomLeft, BottomCenter, BottomRight, Custom
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is not used; Unity adds the required component when the script is added.
		/// </summary>
		public RequireComponent (Type requiredComponent) {
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Application.LoadLevel (sceneName);
		}
	}
}

namespace UnityEngine.Events {
	public class UnityEvent {
		List<Action> calls = new List<Action> ();

		public void AddListener (Action call) { calls.Add (call); }
		public void Invoke () { calls.ToList ().ForEach (c => c ()); }
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 position;
		public Camera pressEventCamera;
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color (1, 1, 1, 1);

		/// <summary>
		/// Alpha changes at once, ignoring duration and ignoreTimeScale; Unity fades over the given
		/// duration.
		/// </summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			color.a = alpha;
		}
	}

	/// <summary>
	/// Only a direct onClick.Invoke fires it; this Button takes no pointer clicks, unlike Unity's,
	/// which handles them itself.
	/// </summary>
	public class Button : Behaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}
