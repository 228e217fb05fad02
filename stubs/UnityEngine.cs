// A stand-in for the Unity engine, not the engine: only the members that the game's scripts call, each doing its
// work in memory, and what the engine and a scene file do for them (objects, components, messages, frames, scene
// loads), so that the scripts build and run where Unity can't.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static bool HasKey (string key) {
			return prefs.ContainsKey(key);
		}

		public static int GetInt (string key) {
			return prefs.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear();
		}
	}

	public class Object {
		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject go in Engine.objects) {
				T found = go.GetComponent<T>();
				if (found != null && go.activeInHierarchy) {
					return found;
				}
			}
			return null;
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			return components.Find(c => c is T) as T;
		}

		/// <summary>Calls the method on each of the object's scripts that has it, as physics does with OnTriggerEnter.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray()) {
				Engine.Call(component, methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collider : Component {
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void SetParent (Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule(this, methodName, time, repeatRate);
		}
	}

	/// <summary>
	/// The engine's player loop, not a Unity API: each frame calls Start once on each script whose object is active
	/// in the hierarchy, then the Invoke calls that are due, then Update.
	/// </summary>
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Pending> pending = new List<Pending>();

		class Pending {
			public MonoBehaviour script;
			public string method;
			public float due, rate;
		}

		/// <summary>A call of the script's method after delay seconds, then every rate seconds where rate is not negative.</summary>
		internal static void Schedule (MonoBehaviour script, string method, float delay, float rate) {
			pending.Add(new Pending { script = script, method = method, due = Time.time + delay, rate = rate });
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour script in ActiveScripts()) {
				if (!script.started) {
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (Pending invoke in pending.ToArray()) {
				if (invoke.due <= Time.time && pending.Contains(invoke)) {
					if (invoke.rate < 0f) {
						pending.Remove(invoke);
					} else {
						invoke.due += invoke.rate;
					}
					Call(invoke.script, invoke.method);
				}
			}
			foreach (MonoBehaviour script in ActiveScripts()) {
				if (script.started) {
					Call(script, "Update");
				}
			}
		}

		public static void Play (float seconds) {
			for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--) {
				Frame(FrameTime);
			}
		}

		internal static void Unload () {
			objects.Clear();
			pending.Clear();
		}

		internal static void Call (object target, string methodName, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(target, args);
			}
		}

		static List<MonoBehaviour> ActiveScripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) {
					scripts.AddRange(go.components.OfType<MonoBehaviour>());
				}
			}
			return scripts;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>Unloads the open scene, so that the named scene can be built as its scene file would.</summary>
		public static void LoadScene (string sceneName) {
			Engine.Unload();
		}
	}
}
