/*
 * Shows or hides the main canvas and the notice object on request, and once armed by ValidCtrl,
 * starts the stop countdown through noticepop when Space is pressed while the canvas is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvascontrol : MonoBehaviour {

	GameObject basecanvas;
	GameObject basenotice;

	/// <summary>
	/// Stays 0 until ValidCtrl sets it to 1; only then does Space do anything.
	/// </summary>
	int validflg;


	// Use this for initialization
	void Start () {
		basecanvas = GameObject.Find("Canvas");
		basenotice = start.notice;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(validflg == 1){
			if (Input.GetKeyDown (KeyCode.Space)) {
				if(!basecanvas.activeSelf){
					noticepop pop = Camera.main.GetComponent<noticepop> ();
					// Mode 2 draws no window; noticepop's Update counts down and then stops
					// playback.
					pop.shownotice ("VRモードを停止します。\r\nHMDを外してください。\r\n\r\n停止まで残り  ",2);
				}
			}
		}
	}
	public void CanvasCange(int flg){

		if(flg == 0){
			basecanvas.SetActive(false);
		}else{
			basecanvas.SetActive(true);
		}
	}

	public void NoticeChange(int flg){
		if(flg == 0){
			basenotice.SetActive(false);
		}else{
			basenotice.SetActive(true);
		}
	}

	public void ValidCtrl(){
		validflg = 1;
	}

}
