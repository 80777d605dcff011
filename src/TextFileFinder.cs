/*
 * A modal file browser drawn with GUI calls: ShowDialog opens it in the current directory the
 * first time and in the last folder shown after that. While it is open, each OnGUI draws a parent
 * button, one button per subfolder, one per file, and Cancel. Picking a file stores its full path
 * in Changepath and closes the window; callers poll Getflg and Changepath.
 */
using UnityEngine;
using System.IO;

public class TextFileFinder : MonoBehaviour {

	//選択されたファイルのパス
	public string Changepath;
	bool openflg;
	string nowpath;

	public bool Getflg {
		get { return openflg; }
	}

	public void ShowDialog () {
		//初回はカレントディレクトリ、以降は前回の場所
		if (nowpath == null) {
			nowpath = Directory.GetCurrentDirectory ();
		}
		openflg = true;
	}

	void OnGUI () {
		if (openflg) {
			GUI.Window (1, new Rect (200, 50, 550, 500), filewindow, nowpath);
		}
	}

	private void filewindow (int windowID) {
		int y = 30;
		// At a root folder GetParent is null, so ".." is still drawn but does nothing.
		if (GUI.Button (new Rect (20, y, 500, 20), "..") && Directory.GetParent (nowpath) != null) {
			nowpath = Directory.GetParent (nowpath).FullName;
			return;
		}
		foreach (string dir in Directory.GetDirectories (nowpath)) {
			y += 22;
			if (GUI.Button (new Rect (20, y, 500, 20), Path.GetFileName (dir) + "/")) {
				nowpath = dir;
				// Returning stops listing the old folder; the new one is listed in the next frame.
				return;
			}
		}
		foreach (string file in Directory.GetFiles (nowpath)) {
			y += 22;
			if (GUI.Button (new Rect (20, y, 500, 20), Path.GetFileName (file))) {
				Changepath = file;
				openflg = false;
			}
		}
		if (GUI.Button (new Rect (20, y + 30, 100, 20), "Cancel")) {
			openflg = false;
		}
	}
}
