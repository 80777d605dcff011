/*
 * Sets up the file selection screen: turns VR off, hides the buttons, path labels and spheres, and
 * holds the static state that other scripts read, which is the list of chosen paths and the five
 * label objects. Update polls TextFileFinder every frame. When a path comes back and the dialog
 * flag is off, the path is added to filepath, the controls appear and the first label shows it.
 * This object then deactivates itself, which stops further polling.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class start : MonoBehaviour {

	Text setumei;
	Button ok;
	Button open;
	TextFileFinder filepanel;
	public static GameObject notice;
	/// <summary>
	/// Sets the size of both label arrays and the limit of the sphere name loop.
	/// </summary>
	static int Spherenum = 5;

	public static GameObject[] filetext = new GameObject[Spherenum];
	public static Text[] filetextcom = new Text[Spherenum];

	public static ArrayList filepath = new ArrayList();

	// Use this for initialization
	void Start () {
		//ビューポイントに映らないように
		UnityEngine.VR.VRSettings.enabled = false;

		//ファイルドモーダルスクリプト
		filepanel = Camera.main.GetComponent<TextFileFinder> ();

		//もろもろ初期化
		setumei = GameObject.Find ("Setumei").GetComponent<Text> ();
		ok = GameObject.Find ("OK").GetComponent<Button> ();
		open = GameObject.Find ("Open").GetComponent<Button> ();
		notice = GameObject.Find ("Notice");
		notice.SetActive (false);

		setumei.gameObject.SetActive (false);
		ok.gameObject.SetActive (false);
		open.gameObject.SetActive (false);

		//pathの文字列
		for (int i = 0; i < Spherenum; i++) {
			int num = i + 1;
			string text = "Path" + num;
			filetext[i] = GameObject.Find (text);
			filetextcom [i] = filetext [i].GetComponent<Text> ();
			filetext[i].SetActive (false);
		}
				

		
		// Group i holds i spheres named Sphere{i}-{k}, so 1+2+3+4+5 = 15 objects are hidden;
		// GameObject.Find returns only active objects, so all of them must start active.
		for (int i = 1; i <= Spherenum; i++) {				
			for (int k = 1; k <= i; k++) {
				string spherename = "Sphere"+ i.ToString() + "-" + k.ToString();
				GameObject.Find (spherename).SetActive(false);
			}
		}
		
		
		
	}
	

	void Update () {
		
		string tmp = filepanel.Changepath;
		bool flg = filepanel.Getflg;


		if (tmp != null && flg == false) {
			filepath.Add(tmp);
			this.gameObject.SetActive(false);
			ok.gameObject.SetActive (true);
			open.gameObject.SetActive (true);
			setumei.gameObject.SetActive(true);
			//候補の文字列表示
			filetext[0].SetActive(true);
			filetextcom [0].text = "1: " + filepath[0];
			// Clearing the field keeps the same path from being added again on the next frame.
			filepanel.Changepath = null;
		}
		
		
		
	}
	public void OnButtonClick()
	{
		//ファイル選択呼び出し
		filepanel.ShowDialog ();
	}
}
