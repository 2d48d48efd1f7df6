// Stand-in for the Unity engine: only the types and members that the scripts and the other stand-ins call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// In this stub the conversion only checks for null; Unity's conversion also gives false
		/// for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) {
			return o != null;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public GUITexture guiTexture {
			get { return GetComponent<GUITexture>(); }
		}

		public GUIText guiText {
			get { return GetComponent<GUIText>(); }
		}

		public static GameObject Find(string name) {
			foreach (GameObject o in all) {
				if (o.active && o.name == name) {
					return o;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public void SetActive(bool value) {
			active = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public GUITexture guiTexture {
			get { return gameObject.guiTexture; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public void Invoke(string methodName, float time) {
			invokes.Add(new KeyValuePair<string, double>(methodName, Player.time + time));
		}

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add(routine);
			}
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float a;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUITexture : Component {
		public Texture texture;
		public Rect pixelInset;
		public Color color;

		public Rect GetScreenRect() {
			Vector3 position = transform.position;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Component {
		public string text;
		public int fontSize;
	}

	public class AudioSource : Component {
		public bool playOnAwake = true;

		/// <summary>
		/// Only logs in this stub; Unity plays the clip.
		/// </summary>
		public void Play() {
			Debug.Log("Sound played: " + name);
		}
	}

	public class AudioListener {
		public static float volume = 1;
	}

	public class Camera : Component {
		/// <summary>
		/// Returns the first camera on any object, ignoring tags and active state; Unity's main
		/// requires the MainCamera tag and an enabled camera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject o in GameObject.all) {
					Camera camera = o.GetComponent<Camera>();
					if (camera != null) {
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class Screen {
		/// <summary>
		/// Fixed at 1280×720 in this stub, unlike Unity, which reports the actual display size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public class Input {
		internal static bool down, held, up;
		public static Vector3 mousePosition;

		/// <summary>
		/// The button argument is ignored in this stub; Unity reports each mouse button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return down;
		}

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetMouseButtonUp(int button) {
			return up;
		}
	}

	public class Debug {
		internal static List<string> lines = new List<string>();

		public static void Log(object message) {
			lines.Add(message.ToString());
		}
	}

	public class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return values.ContainsKey(key) ? values[key] : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}
	}

	public class Resources {
		/// <summary>
		/// Any file with a matching name gives a bare Texture2D in this stub, whatever its type;
		/// Unity loads the actual asset.
		/// </summary>
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) {
				return null;
			}
			Texture2D texture = new Texture2D();
			texture.name = Path.GetFileName(path);
			return texture;
		}
	}

	public class Application {
		public static void LoadLevel(string name) {
			if (Array.IndexOf(Player.scenes, name) >= 0) {
				Player.next = name;
			}
			else {
				Debug.Log("Scene " + name + " asked for: not in this build");
			}
		}

		/// <summary>
		/// Only logs the address in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) {
			Debug.Log("Open URL: " + url);
		}
	}
}
