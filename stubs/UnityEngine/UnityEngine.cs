// Stands in for the Unity engine: a plain stand-in with only what the scripts in src/ and the
// player in example/ call. Nothing is rendered or played; the player reads the state back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		// every object of the loaded scene, in the order the player built it
		public static List<GameObject> scene = new List<GameObject> ();
		public string name;
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;
		public void AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
		}
		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		// only objects active in the hierarchy are found
		public static GameObject Find (string name) => scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
	}

	public class Component {
		public GameObject gameObject;
		public string name => gameObject.name;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Transform parent;
		List<Transform> children = new List<Transform> ();
		public void SetParent (Transform p) {
			parent = p;
			p.children.Add (this);
		}
		// a direct child, inactive ones too
		public Transform Find (string name) => children.FirstOrDefault (c => c.name == name);
	}

	public class MonoBehaviour : Component {
		// coroutines run to their first yield at once; the player resumes them each frame after Update
		public static List<IEnumerator> coroutines = new List<IEnumerator> ();
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				coroutines.Add (routine);
			}
		}
	}

	public class Camera : Component {
		public static Camera main => GameObject.scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
	}

	public class Texture { public string name; }
	public class Texture2D : Texture { }
	public class AudioClip { public string name; }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material (); }

	public class MovieTexture : Texture {
		public AudioClip audioClip;
		public WWW www;
		public bool loop, isPlaying;
		public bool isReadyToPlay => www.isDone;
		public void Play () => isPlaying = true;
		public void Pause () => isPlaying = false;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Pause () => isPlaying = false;
	}

	// reads the file that a file:/// URL names at once, a file that can't be read throws, but is done
	// only from the next frame; a texture taken before then is a blank placeholder
	public class WWW : IDisposable {
		string file;
		byte[] bytes;
		int frame = Time.frameCount;
		public WWW (string url) {
			bytes = File.ReadAllBytes (url.Substring ("file:///".Length));
			file = Path.GetFileName (url);
		}
		public bool isDone => bytes != null && Time.frameCount > frame;
		public float progress => isDone ? 1f : 0f;
		public Texture2D texture => new Texture2D { name = isDone ? file : "blank" };
		public MovieTexture movie => new MovieTexture { name = file, www = this, audioClip = new AudioClip { name = file } };
		public void Dispose () => bytes = null;
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}
	public class GUISkin { }

	public static class GUI {
		public static GUISkin skin;
		// what was drawn in the current frame, and the button label that the player presses in it
		public static List<string> drawn = new List<string> ();
		public static string pressed;
		public delegate void WindowFunction (int id);
		public static Rect Window (int id, Rect position, WindowFunction func, string title) {
			drawn.Add (title);
			func (id);
			return position;
		}
		public static void Label (Rect position, string text) => drawn.Add (text);
		public static bool Button (Rect position, string text) {
			drawn.Add ("[" + text + "]");
			return text == pressed;
		}
	}

	public enum KeyCode { None, Space }
	public static class Input {
		// the key that the player presses in the current frame
		public static KeyCode down;
		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public static class Time { public static float deltaTime; public static int frameCount; }
	public static class Application { public static int targetFrameRate; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
	public static class Resources { public static void UnloadUnusedAssets () { } }
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
	public class Button : Component { }
}

namespace UnityEngine.VR {
	public static class VRSettings { public static bool enabled; }
}
