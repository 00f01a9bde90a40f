// Stand-in for the game engine (Unity 4.x API) that the scripts in src/ call. The engine is not
// rebuilt: this keeps one scene of GameObjects and runs their scripts frame by frame as the engine
// would (Awake, OnEnable, Start, Update, coroutines, invokes, OnGUI). Physics, rendering and sound
// are not simulated: Rigidbody, Collider, Camera and AudioSource only keep their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public enum Space { World }
/// <summary>
/// Only these two keys exist in this stub; Unity's KeyCode names every key, so other names fail to
/// parse.
/// </summary>
public enum KeyCode { W, R }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	public Type type;
	public RequireComponent (Type type) { this.type = type; }
}
public class HideInInspector : Attribute {}
public class SerializeField : Attribute {}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }
	public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public override string ToString () { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
}

/// <summary>
/// Rotations as the engine keeps them; Euler angles turn about z, then x, then y, in degrees.
/// </summary>
public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}
	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
	public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
	static Quaternion Axis (float degrees, float ax, float ay, float az) {
		double h = degrees * Math.PI / 360;
		float s = (float)Math.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
	}
	public static Quaternion Euler (Vector3 e) { return Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1); }
	public Vector3 eulerAngles {
		get {
			double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
			double ey = Math.Atan2(2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
			double ez = Math.Atan2(2 * (x * y + z * w), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
		}
	}
	static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }
	public static Quaternion LookRotation (Vector3 forward) {
		Vector3 f = forward.normalized;
		return Euler(new Vector3(Degrees(-Math.Asin(f.y)), Degrees(Math.Atan2(f.x, f.z)), 0));
	}
	public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
		Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
		float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}
}

public static class Mathf {
	public static float Clamp01 (float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
}

public static class Random {
	static System.Random generator = new System.Random();
	public static int Range (int min, int max) { return max > min ? generator.Next(min, max) : min; }
	public static float Range (float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
}

public static class Time {
	public static float deltaTime, time, timeScale = 1;
}

public static class Input {
	public static bool GetKey (KeyCode key) { return Engine.held.Contains(key); }
	public static bool GetKeyDown (KeyCode key) { return Engine.pressed.Contains(key); }
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
}

public class Object {
	public string name;
	internal bool destroyed;
	static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static implicit operator bool (Object o) { return Alive(o); }
	public static bool operator == (Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object o) { return base.Equals(o); }
	public override int GetHashCode () { return base.GetHashCode(); }

	public static void Destroy (Object o, float seconds = 0) {
		if (o)
			Engine.doomed.Add(new KeyValuePair<Object, float>(o, Time.time + seconds));
	}
	public static Object FindObjectOfType (Type type) {
		foreach (GameObject g in Engine.objects)
			if (g.activeInHierarchy && g.GetComponent(type))
				return g.GetComponent(type);
		return null;
	}
	/// <summary>
	/// Copies the object with its children and components; fields that point into the original
	/// point into the copy. The copy is named "NAME(Clone)".
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
		// Only a GameObject can be copied: a component throws on this cast, whereas Unity copies
		// the component's GameObject and returns the copied component.
		GameObject copy = Copy((GameObject)original, null, copies);
		copy.name += "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Object o in copies.Values)
			for (Type t = o.GetType(); o is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(o) is Object v && copies.ContainsKey(v))
						f.SetValue(o, copies[v]);
		if (copy.activeInHierarchy)
			Engine.Activate(copy);
		return copy;
	}
	static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> copies) {
		GameObject c = new GameObject(g.name);
		c.tag = g.tag;
		c.active = g.active;
		copies[g] = c;
		c.transform.parent = parent;
		c.transform.localPosition = g.transform.localPosition;
		c.transform.localRotation = g.transform.localRotation;
		c.transform.localScale = g.transform.localScale;
		foreach (Component k in g.components)
			if (!(k is Transform)) {
				Component n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				if (n is MonoBehaviour m)
					m.awoken = m.started = false;
				c.components.Add(n);
				copies[k] = n;
			}
		foreach (Transform child in g.transform.children)
			Copy(child.gameObject, c.transform, copies);
		return c;
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	internal bool active = true;
	public Transform transform;
	public string tag = "Untagged";

	public GameObject (string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		components.Add(transform);
		Engine.objects.Add(this);
	}
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public void SetActive (bool value) {
		bool was = activeInHierarchy;
		active = value;
		if (!was && activeInHierarchy)
			Engine.Activate(this);
	}
	public bool CompareTag (string t) { return tag == t; }
	public T GetComponent<T> () {
		foreach (Component c in components)
			if (c is T found)
				return found;
		return default(T);
	}
	internal Component GetComponent (Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
	public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }
	public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
	Component AddComponent (Type type) {
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (!GetComponent(r.type))
				AddComponent(r.type);
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		if (!Engine.loading && activeInHierarchy)
			Engine.Wake(c);
		return c;
	}
	/// <summary>
	/// Calls the named method on every component that has it.
	/// </summary>
	public void SendMessage (string method, object value) {
		// A message that no component answers is dropped silently in this stub; Unity's
		// SendMessage by default logs an error when there is no receiver.
		foreach (Component c in components.ToArray())
			Engine.Call(c, method, value);
	}
	/// <summary>
	/// Only an exact name matches in this stub; Unity's Find also accepts a slash-separated path
	/// through parents.
	/// </summary>
	public static GameObject Find (string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }
	public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
}

public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value)
				value.children.Add(this);
			position = p;
			rotation = r;
		}
	}
	public Vector3 position {
		get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
		set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
	}
	public Quaternion rotation {
		get { return parent ? parent.rotation * localRotation : localRotation; }
		set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
	public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
	public Vector3 forward { get { return rotation * Vector3.forward; } }
	/// <summary>
	/// relativeTo is ignored and the move is always in world space, which matches Unity only for
	/// Space.World, the one value this enum has.
	/// </summary>
	public void Translate (Vector3 translation, Space relativeTo) { position = position + translation; }
	public void LookAt (Transform target) { LookAt(target.position); }
	public void LookAt (Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	/// <summary>
	/// Returns nothing, unlike Unity's Coroutine handle, and any yielded value other than
	/// WaitForSeconds waits one frame, where Unity would wait for a yielded coroutine to finish.
	/// </summary>
	public void StartCoroutine (IEnumerator routine) {
		Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
		Engine.routines.Add(r);
		Engine.Resume(r);
	}
	public void InvokeRepeating (string method, float time, float repeatRate) {
		Engine.routines.Add(new Engine.Routine { owner = this, method = method, wake = Time.time + time, rate = repeatRate, frame = -1 });
	}
	public void CancelInvoke (string method) {
		foreach (Engine.Routine r in Engine.routines)
			r.done |= r.owner == this && r.method == method;
	}
	public static void print (object message) { Debug.Log(message); }
}

public class Rigidbody : Component {
	public bool useGravity = true, isKinematic;
	public Vector3 velocity;
	/// <summary>
	/// Forces added so far; nothing moves the body by them.
	/// </summary>
	public Vector3 force;
	public void AddForce (Vector3 f) { force = force + f; }
}
public class Collider : Component {
	public bool enabled = true;
}
public class Camera : Behaviour {}
public class Light : Behaviour {}
public class Animation : Behaviour {
	public bool isPlaying;
	public void Play () { isPlaying = true; }
}
public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
}
public class Material : Object {
	public Color color;
}
public static class RenderSettings {
	public static Material skybox;
}
public static class AudioListener {
	public static bool pause;
}
public class AudioClip : Object {}
public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool isPlaying;
	public void Play () { isPlaying = true; }
	public void Stop () { isPlaying = false; }
}
public class Texture2D : Object {}
public class Sprite : Object {}
public class GUISkin : Object {}
public class AnimationCurve {}
public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}
public static class GUI {
	/// <summary>
	/// What was drawn in the current frame, so the start can show it.
	/// </summary>
	public static List<Texture2D> drawn = new List<Texture2D>();
	public static void DrawTexture (Rect position, Texture2D image) { drawn.Add(image); }
}
public enum EventType { Repaint }
/// <summary>
/// The GUI event being handled: OnGUI is called once a frame, for the repaint.
/// </summary>
public class Event {
	public static Event current = new Event();
	public EventType type = EventType.Repaint;
}
public static class Screen {
	/// <summary>
	/// A fixed, writable 800 by 480 screen; in Unity these are read-only and come from the real
	/// display.
	/// </summary>
	public static int width = 800, height = 480;
	public static bool lockCursor;
}
public static class PlayerPrefs {
	/// <summary>
	/// Values live in memory for this run only and only ints are kept; Unity saves PlayerPrefs to
	/// disk and also stores floats and strings.
	/// </summary>
	static Dictionary<string, int> values = new Dictionary<string, int>();
	public static void SetInt (string key, int value) { values[key] = value; }
	public static int GetInt (string key) { return values.TryGetValue(key, out int v) ? v : 0; }
}
public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}
public static class Application {
	public static string loadedLevelName;
	public static void LoadLevel (int index) { Engine.sceneToLoad = index; }
	public static void LoadLevel (string name) { Engine.sceneToLoad = name; }
	/// <summary>
	/// Loads exactly as LoadLevel does and returns nothing, unlike Unity, where the load runs in
	/// the background and returns an AsyncOperation.
	/// </summary>
	public static void LoadLevelAsync (int index) { Engine.sceneToLoad = index; }
}

/// <summary>
/// The engine's loop: what the start calls to build a scene, deliver input and run frames.
/// </summary>
public static class Engine {
	public class Routine {
		public MonoBehaviour owner;
		public IEnumerator steps;
		public string method;
		public float wake, rate;
		public int frame;
		public bool done;
	}
	public static List<GameObject> objects = new List<GameObject>();
	internal static List<Routine> routines = new List<Routine>();
	internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
	public static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
	internal static bool loading;
	static int frameCount;
	/// <summary>
	/// Seconds of frames run, whatever the time scale.
	/// </summary>
	public static float realtime;
	/// <summary>
	/// The scene asked for (a build index or a name); at the end of the frame every object is
	/// destroyed and LoadScene builds it.
	/// </summary>
	public static object sceneToLoad;
	public static Action<object> LoadScene;

	/// <summary>
	/// Objects made between BeginScene and EndScene are woken together at the end, once their
	/// fields are set, as a scene load does.
	/// </summary>
	public static void BeginScene () { loading = true; }
	public static void EndScene () {
		loading = false;
		foreach (GameObject g in objects.ToArray())
			if (g.activeInHierarchy)
				foreach (Component c in g.components.ToArray())
					Wake(c);
	}
	/// <summary>
	/// Makes a prefab: the object stays out of the scene, to be copied by Instantiate.
	/// </summary>
	public static GameObject Prefab (GameObject g) {
		objects.Remove(g);
		foreach (Transform child in g.transform.children)
			Prefab(child.gameObject);
		return g;
	}
	internal static void Activate (GameObject g) {
		if (loading)
			return;
		foreach (Component c in g.components.ToArray())
			Wake(c);
		foreach (Transform child in g.transform.children.ToArray())
			if (child.gameObject.active)
				Activate(child.gameObject);
	}
	internal static void Wake (Component c) {
		MonoBehaviour m = c as MonoBehaviour;
		if (!m)
			return;
		if (!m.awoken) {
			m.awoken = true;
			Call(m, "Awake");
		}
		if (m.enabled)
			Call(m, "OnEnable");
	}
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	/// <summary>
	/// Calls a script's method by name, public or private; an exception is logged, as the engine
	/// does, and the frame goes on.
	/// </summary>
	internal static void Call (Component c, string method, object value = null) {
		(Type, string) key = (c.GetType(), method);
		if (!methods.TryGetValue(key, out MethodInfo info))
			methods[key] = info = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info == null)
			return;
		try {
			info.Invoke(c, info.GetParameters().Length == 0 ? null : new object[] { value });
		} catch (TargetInvocationException e) {
			Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + key.Item1.Name + "." + method + ")");
		}
	}
	internal static void Resume (Routine r) {
		if (!r.steps.MoveNext()) {
			r.done = true;
			return;
		}
		WaitForSeconds wait = r.steps.Current as WaitForSeconds;
		r.wake = Time.time + (wait != null ? wait.seconds : 0);
		r.frame = frameCount;
	}
	static bool Live (MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

	/// <summary>
	/// One frame of the given length: Start, Update, coroutines and invokes, OnGUI, then the end
	/// of the frame.
	/// </summary>
	public static void Frame (float step) {
		frameCount++;
		realtime += step;
		Time.deltaTime = step * Time.timeScale;
		Time.time += Time.deltaTime;
		GUI.drawn.Clear();
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach (GameObject g in objects)
			foreach (Component c in g.components)
				if (c is MonoBehaviour m)
					scripts.Add(m);
		foreach (MonoBehaviour m in scripts)
			if (!m.started && Live(m)) {
				m.started = true;
				Call(m, "Start");
			}
		foreach (MonoBehaviour m in scripts)
			if (m.started && Live(m))
				Call(m, "Update");
		foreach (Routine r in routines.ToArray()) {
			if (!r.done && r.owner && r.owner.gameObject.activeInHierarchy && r.frame < frameCount && Time.time >= r.wake) {
				if (r.method == null)
					Resume(r);
				else {
					r.wake += r.rate;
					Call(r.owner, r.method);
				}
			}
		}
		routines.RemoveAll(r => r.done || !r.owner);
		foreach (MonoBehaviour m in scripts)
			if (m.started && Live(m))
				Call(m, "OnGUI");
		pressed.Clear();
		EndFrame();
	}
	/// <summary>
	/// Destroys what is due and loads the scene asked for.
	/// </summary>
	public static void EndFrame () {
		foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			if (d.Value <= Time.time) {
				doomed.Remove(d);
				Kill(d.Key);
			}
		if (sceneToLoad != null) {
			object scene = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			routines.Clear();
			doomed.Clear();
			LoadScene(scene);
		}
	}
	static void Kill (Object o) {
		if (!o)
			return;
		o.destroyed = true;
		if (o is GameObject g) {
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
			foreach (Component c in g.components)
				c.destroyed = true;
			objects.Remove(g);
			g.transform.parent = null;
		} else if (o is Component c)
			c.gameObject.components.Remove(c);
	}
}
}

namespace UnityEngine.UI {
public class Slider : MonoBehaviour {
	float current;
	public bool interactable = true;
	/// <summary>
	/// The range is fixed at 0 to 1 in this stub; Unity's Slider clamps to its minValue and
	/// maxValue, which default to 0 and 1.
	/// </summary>
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}
public class Image : Behaviour {
	public Sprite sprite;
}
public class Text : Behaviour {
	public string text = "";
}
}

namespace UnityEngine.Advertisements {
/// <summary>
/// The ad service is not contacted: an ad is ready two seconds (of frames run) after Initialize.
/// </summary>
public static class Advertisement {
	static float initializedAt;
	public static bool isInitialized;
	public static void Initialize (string gameId, bool testMode) {
		isInitialized = true;
		initializedAt = Engine.realtime;
	}
	public static bool isReady () { return isInitialized && Engine.realtime >= initializedAt + 2; }
	public static void Show () { Debug.Log("An ad was shown"); }
}
}
