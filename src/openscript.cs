/*
 * Adds a picked file as the next row: the Open button opens the browser while rows are free and
 * shows a notice otherwise. Update waits for the browser to close with a path, then stores it and
 * shows it as row n.
 */
using UnityEngine;
using UnityEngine.UI;

public class openscript : MonoBehaviour {

	TextFileFinder filepanel;

	void Start () {
		//ファイルドモーダルスクリプト
		filepanel = Camera.main.GetComponent<TextFileFinder> ();
	}

	void Update () {
		string tmp = filepanel.Changepath;
		bool flg = filepanel.Getflg;

		//２つ目以降のファイルを追加
		if (tmp != null && flg == false) {
			start.filepath.Add(tmp);
			int n = start.filepath.Count;
			start.filetext[n - 1].SetActive(true);
			start.filetextcom [n - 1].text = n + ": " + tmp;
			// Clearing the path makes one pick add exactly one row; for example, a third file
			// shows filetext[2] as "3: path".
			filepanel.Changepath = null;
		}
	}

	public void OnButtonClick () {
		//ファイルは５つまで
		if(start.filepath.Count < start.filetext.Length){
			filepanel.ShowDialog ();
		}else{
			noticepop n = Camera.main.GetComponent<noticepop>();
			n.shownotice("選択できるファイルは５つまでです。",0);
		}
	}
}
