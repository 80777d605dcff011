// Stands in for the Unity player: builds in code the scene that the scripts look up by name, runs
// their Awake, Start, Update and OnGUI each frame, and takes clicks and keys as typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;

// Drives the scripts from the console: it builds the scene, runs one frame and prints the screen,
// then for each input line applies the command, advances frames and prints the screen again until
// input ends. Scripts and player share the engine's static state: the scene list, coroutines, the
// GUI press and the key. Awake goes to every script once, in scene order. Each frame then runs, in
// this order: Start for newly active scripts, the click, Update, coroutines, OnGUI, and clearing
// the press and key.
var p = new player ();
Console.WriteLine (p.screen ());
string line;
while ((line = Console.ReadLine ()) != null) {
	Console.WriteLine (p.command (line));
}

public class player {

	/// <summary>
	/// Every script in scene and component order, taken once after the scene is built; this order
	/// is the order of every message sent.
	/// </summary>
	List<MonoBehaviour> scripts;
	/// <summary>
	/// Scripts already sent Start; a script whose object is hidden gets Start in the first frame
	/// that object is active in the hierarchy.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	/// <summary>
	/// Name of the object whose button fires in the next frame; null for no click.
	/// </summary>
	string clicked;

	public player () {
		// a new run: no scene and no files chosen yet
		GameObject.scene.Clear ();
		start.filepath.Clear ();
		MonoBehaviour.coroutines.Clear ();
		var canvas = add ("Canvas", null);
		add ("Select", canvas, typeof (Button), typeof (start));
		add ("Setumei", canvas, typeof (Text));
		add ("OK", canvas, typeof (Button), typeof (okscript));
		add ("Open", canvas, typeof (Button), typeof (openscript));
		for (int i = 1; i <= 5; i++) {
			// Each Del button is a child of its Path row, so hiding PathN also hides DelN, and
			// GameObject.Find can no longer reach it.
			add ("Del" + i, add ("Path" + i, canvas, typeof (Text)), typeof (Button), typeof (delfiles));
		}
		add ("StopNoticeText", add ("Notice", null), typeof (Text));
		var spheres = add ("SphereParent", null);
		for (int i = 1; i <= 5; i++) {
			for (int k = 1; k <= i; k++) {
				// Group i holds i spheres, for example Sphere2-1 and Sphere2-2, which makes 15 in
				// all.
				add ("Sphere" + i + "-" + k, spheres, typeof (Renderer), typeof (AudioSource));
			}
		}
		add ("Main Camera", null, typeof (Camera), typeof (TextFileFinder), typeof (noticepop), typeof (canvascontrol), typeof (movieplay), typeof (framerate));
		scripts = GameObject.scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
		foreach (var b in scripts) {
			// Awake reaches every script, active or not.
			send (b, "Awake");
		}
		frame ();
	}

	GameObject add (string name, GameObject parent, params Type[] components) {
		var g = new GameObject (name);
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		foreach (var t in components) {
			g.AddComponent (t);
		}
		return g;
	}

	static void send (MonoBehaviour b, string message) {
		// Private methods are found too; a script without the method is skipped through ?.
		b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
	}

	bool live (MonoBehaviour b) => b.gameObject.activeInHierarchy && started.Contains (b);

	void frame (float seconds = 0) {
		Time.frameCount++;
		// With targetFrameRate 60, a plain frame lasts 1/60 s; "hitch 4" makes a single frame of 4
		// s.
		Time.deltaTime = seconds > 0 ? seconds : 1f / Application.targetFrameRate;
		// HashSet.Add returns false for scripts already started, so the filter both picks the new
		// ones and records them.
		foreach (var b in scripts.Where (b => b.gameObject.activeInHierarchy && started.Add (b))) {
			send (b, "Start");
		}
		// the button that the player clicks in this frame, as the scene's wiring would
		if (clicked != null) {
			// Find only sees active objects, so a click on a hidden or unknown name does nothing.
			foreach (var b in GameObject.Find (clicked)?.GetComponents<MonoBehaviour> () ?? new MonoBehaviour[0]) {
				send (b, "OnButtonClick");
			}
			clicked = null;
		}
		foreach (var b in scripts.Where (live)) {
			send (b, "Update");
		}
		// Each coroutine resumes once per frame, after Update; those whose MoveNext returns false
		// are dropped.
		MonoBehaviour.coroutines.RemoveAll (r => !r.MoveNext ());
		GUI.drawn.Clear ();
		foreach (var b in scripts.Where (live)) {
			send (b, "OnGUI");
		}
		// A press or key lasts exactly one frame, so only the first OnGUI and Update after the
		// command see it.
		GUI.pressed = null;
		Input.down = KeyCode.None;
	}

	public string command (string line) {
		// The limit of 2 keeps spaces inside the argument, such as a file name.
		var words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			clicked = arg;
			break;
		case "press":
			GUI.pressed = arg;
			break;
		case "key":
			// Matching ignores case, so "space" gives KeyCode.Space; an unknown name leaves None.
			Enum.TryParse (arg, true, out Input.down);
			break;
		case "hitch":
			frame (float.Parse (arg));
			break;
		case "wait":
			// For example, "wait 3" at 60 frames per second runs 180 frames, before the usual two.
			for (int i = 0; i < float.Parse (arg) * Application.targetFrameRate; i++) {
				frame ();
			}
			break;
		}
		// two frames, so that the screen shows what a pick or a key led to
		frame ();
		// The second frame lets an Update see what the first frame's OnGUI set, such as a file
		// picked in the browser window.
		frame ();
		return screen ();
	}

	public string screen () {
		var s = new StringBuilder ();
		// Text lines and then button lines follow scene order; the GUI drawn this frame comes
		// after them.
		var shown = GameObject.scene.Where (g => g.activeInHierarchy).ToList ();
		foreach (var g in shown) {
			if (g.GetComponent<Text> () != null) {
				s.AppendLine (g.name + ": " + g.GetComponent<Text> ().text);
			}
			if (g.GetComponent<Button> () != null) {
				s.AppendLine ("[" + g.name + "]");
			}
		}
		foreach (var d in GUI.drawn) {
			s.AppendLine (d);
		}
		s.AppendLine ("VR: " + (VRSettings.enabled ? "on" : "off"));
		foreach (var g in shown.Where (g => g.GetComponent<Renderer> () != null)) {
			var tex = g.GetComponent<Renderer> ().material.mainTexture;
			var a = g.GetComponent<AudioSource> ();
			string movie = tex is MovieTexture m ? (m.isPlaying ? " playing" : " paused") : "";
			// Every Renderer object here also has an AudioSource, so this gives a line like
			// "Sphere2-2: b.ogg playing, audio b.ogg playing".
			s.AppendLine (g.name + ": " + (tex?.name ?? "none") + movie + ", audio " + (a.clip?.name ?? "none") + (a.isPlaying ? " playing" : ""));
		}
		return s.ToString ();
	}
}
