// Stand-in for the Unity engine (namespace UnityEngine), which can't run here. Plain: only the
// members that src/ calls, with no rendering, rotation maths or physics; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine {

	public class Object {
		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj) {
			if(obj is GameObject gameObject)
				gameObject.destroyed = true;
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components)
				if(component is T found)
					return found;
			return null;
		}

		// Active objects only, as in the engine.
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// World position is the parent's position plus localPosition; a parent's rotation and scale
	/// are not applied to its children.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles = eulerAngles + new Vector3(x, y, z);
		}

		public void Translate(float x, float y, float z) {
			position = position + new Vector3(x, y, z);
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}

		public Transform FindChild(string name) {
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return Math.Clamp(value, min, max);
		}
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static float GetFloat(string key) { return floats.GetValueOrDefault(key); }
		public static void SetFloat(string key, float value) { floats[key] = value; }
	}

	// The phone's tilt: set by the host.
	public static class Input {
		public static Vector3 acceleration;
	}

	public static class Time {
		// The frame's step times timeScale: set by Engine.Frame.
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		// The host's scene list, by level number, and the level that LoadLevel asked for (-1: none);
		// the host loads it after the frame.
		public static string[] levels = new string[0];
		public static int levelToLoad = -1;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		public static void LoadLevel(string name) {
			levelToLoad = Array.IndexOf(levels, name);
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open URL: " + url);
		}
	}

	// Read off this machine; "none" or 0 where it has no such device.
	public static class SystemInfo {
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string graphicsDeviceName { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture + ", " + Environment.ProcessorCount + " cores"; } }
	}

	public class WWW {
		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		// No screen here: a phone's landscape 16:9.
		public float aspect = 16f / 9f;

		public static Camera main {
			get {
				GameObject found = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
	}

	public class Rigidbody : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class RectTransform : Component {
		public Vector2 anchoredPosition;
	}

	public enum TextAnchor { LowerCenter }

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
