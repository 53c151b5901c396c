// Stand-in for the Unity engine: a plain replacement for the parts of UnityEngine that the scripts
// call, plus Engine.Frame and Engine.Reset for the engine's part (the example and the tests).
// It is not the engine: no scenes, rendering, physics simulation or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The engine's own part: runs frames, sends messages, clears everything.</summary>
	public static class Engine {

		/// <summary>One frame: Start for behaviours not yet started, Update for all, then the clock moves on.</summary>
		public static void Frame() {
			var live = Live().ToList();
			foreach (var b in live) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (var b in live) {
				if (Runs(b)) {
					Send(b, "Update");
				}
			}
			Time.time += Time.deltaTime;
		}

		/// <summary>Destroys every object and clears all engine and SDK state, as before a new run.</summary>
		public static void Reset() {
			foreach (var g in GameObject.all) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.all.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Input.touches = new Touch[0];
			Application.loadedLevel = 0;
			Application.lastURL = null;
			Advertisements.Advertisement.allowPrecache = false;
			Soomla.Store.StoreInventory.Reset();
			FB.Reset();
		}

		internal static IEnumerable<MonoBehaviour> Live() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>();
		}

		internal static bool Runs(Behaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>Awake once, then OnEnable, as a component comes alive on an active object.</summary>
		internal static void Wake(Component c) {
			if (!(c is Behaviour b) || b.destroyed) {
				return;
			}
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (Runs(b)) {
				Send(b, "OnEnable");
			}
		}

		/// <summary>Calls the named method, public or private, passing arg where it takes one.</summary>
		internal static bool Send(Component target, string message, object arg = null) {
			const BindingFlags any = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(message, any);
				if (m != null) {
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
					return true;
				}
			}
			return false;
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) {
			// This stub destroys at once, unlike Unity, which delays destruction until after the
			// current frame's Update.
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
		}

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Exists(required.type.IsInstanceOfType)) {
					AddComponent(required.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t) {
				// A RectTransform takes the place of the plain Transform.
				components.Remove(transform);
				// The replacing transform starts with no parent and no children, unlike Unity,
				// where a RectTransform added to an object keeps its place in the hierarchy.
				transform = t;
			}
			components.Add(c);
			if (activeInHierarchy) {
				Engine.Wake(c);
			}
			return c;
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Only switching on is handled: turning an object off sends no OnDisable in this stub,
			// unlike Unity.
			if (!was && activeInHierarchy) {
				WakeTree();
			}
		}

		void WakeTree() {
			foreach (Component c in components.ToArray()) {
				Engine.Wake(c);
			}
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.activeSelf) {
					child.gameObject.WakeTree();
				}
			}
		}

		IEnumerable<Component> Tree() {
			return components.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.Tree()));
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() {
			return Tree().OfType<T>().ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				received |= Engine.Send(b, methodName);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() {
			return gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) {
					return;
				}
				_enabled = value;
				if (gameObject.activeInHierarchy) {
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _eulerAngles;

		/// <summary>
		/// Position is kept per object and does not follow the parent, unlike Unity, where moving a
		/// parent moves its children with it.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }

		/// <summary>Each angle is kept within 0..360, as the engine reports it.</summary>
		public Vector3 localEulerAngles {
			get { return _eulerAngles; }
			set { _eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float angle) {
			return (angle % 360 + 360) % 360;
		}

		public void SetParent(Transform newParent) {
			if (parent != null) {
				parent.children.Remove(this);
			}
			parent = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public void Translate(float x, float y, float z) {
			// Moves along the world axes, while Unity's Translate moves along the object's own
			// rotated axes by default.
			position = position + new Vector3(x, y, z);
		}

		public void Rotate(Vector3 axis, float angle) {
			localEulerAngles = localEulerAngles + axis * angle;
		}
	}

	public class RectTransform : Transform {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	public class HideInInspector : Attribute {
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public static class Application {
		public static int loadedLevel;
		/// <summary>The last address OpenURL opened, for the engine's part to read.</summary>
		public static string lastURL;

		/// <summary>There are no scenes: the level number is set and every active behaviour hears of it.</summary>
		public static void LoadLevel(int level) {
			// Unlike Unity, nothing is unloaded or destroyed, and OnLevelWasLoaded goes out within
			// this call rather than after a new scene loads.
			loadedLevel = level;
			foreach (MonoBehaviour b in Engine.Live().ToList()) {
				if (!b.destroyed) {
					Engine.Send(b, "OnLevelWasLoaded", level);
				}
			}
		}

		public static void OpenURL(string url) {
			lastURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>Saved settings, kept in memory.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			prefs[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// This stub uses a fixed step, while Unity measures deltaTime each frame.
		/// </summary>
		public static float deltaTime = 1f / 64;
	}

	public static class Screen {
		/// <summary>
		/// Fixed to a 1080 × 1920 portrait screen here; Unity reports the real display's size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Mathf {
		/// <summary>Eases from one value to the other; t is clamped to 0..1.</summary>
		public static float SmoothStep(float from, float to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
	}

	public static class WWW {
		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The touches of this frame, set by the engine's part.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		/// <summary>Orthographic: the screen's centre is the camera, one screen height spans 2 × orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 point) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (point.x - Screen.width / 2f) * unit, c.y + (point.y - Screen.height / 2f) * unit, c.z + point.z);
		}
	}

	/// <summary>A circle of radius around its transform's position.</summary>
	public class Collider2D : Behaviour {
		public float radius = 0.5f;
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics2D {
		/// <summary>Only a zero direction is served: it hits a collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = OverlapCircle(origin, 0) };
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius) {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>())
				.FirstOrDefault(c => c.enabled && ((Vector2)c.transform.position - point).magnitude <= c.radius + radius);
		}
	}
}
