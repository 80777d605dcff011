/*
 * Shows a notice either in an IMGUI window or as a countdown in scene text, depending on the mode
 * passed to shownotice. Mode 1 shows a three-second countdown window, then arms canvascontrol,
 * hides the canvas and starts the movies. Mode 0 shows the message with an OK button. Mode 2 skips
 * the window and counts down three seconds on StopNoticeText, then restores the canvas and clears
 * the spheres. gametime grows only while timestartflg is set and is reset when a countdown ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class noticepop : MonoBehaviour {

	public GUISkin skin;
	bool popflg;
	string message;
	string usemessage;

	int startflg = 0;
	canvascontrol canvascon;


	float gametime;
	int wolkingtime;
	bool timestartflg;
	int usetime;

	/// <summary>
	/// Mode 2 leaves popflg unset, so no window is drawn and Update runs the countdown instead.
	/// </summary>
	public void shownotice (string message,int startflg) {
		canvascon = Camera.main.GetComponent<canvascontrol>();
		this.message = message;
		this.startflg = startflg;
		if(startflg!=2){
			popflg = true;
		}
	}

	void Update () {

		if(timestartflg){
			gametime += Time.deltaTime;
		}
		if(startflg == 2){
			timestartflg = true;
			
			wolkingtime = 3;
			// With gametime at 1.4 the cast truncates it to 1, so 2 is shown.
			usetime = wolkingtime-(int)gametime;
			usemessage = message + usetime.ToString() +"秒";
			
			canvascon.NoticeChange(1);
			GameObject.Find("StopNoticeText").GetComponent<Text>().text = usemessage;
			
			// Zero or below, so a frame longer than a second that skips zero still ends the countdown.
			if(usetime <= 0){
				canvascon.CanvasCange(1);
				Camera.main.GetComponent<movieplay>().SphereInvalid();
				Camera.main.GetComponent<movieplay>().VRmodePause();
				canvascon.NoticeChange(0);
							
				gametime = 0f;
				timestartflg = false;
				startflg = 0;

				Resources.UnloadUnusedAssets();
			}

		}


	}



	void OnGUI() {

		if(popflg){//表示フラグ オンなら
			// Starts the timer while the window is shown; close stops it when the countdown runs
			// out.
			timestartflg = true;

			GUI.skin = skin;
			var position = new Rect(250, 100, 450, 200);


			//タイトル　//ウィンドウ呼び出し//中身Label, Button
			position = GUI.Window(0, position,
			                      close, "Notice");

		}
	}
	private void close(int windowID)
	{
		
		wolkingtime = 3;
		usetime = wolkingtime-(int)gametime;
		
		// Any mode other than 1 forces usetime to 0, so the OK button appears at once.
		switch (startflg) {
			case 1:
			{
			usemessage = message + usetime.ToString() +"秒";
			break;
			}
		default:
			{
				usetime = 0;
				usemessage = message;
				break;
			}
		}

		GUI.Label(new Rect(120,60, 240, 140),usemessage);

		if(usetime <= 0){
			
			
			timestartflg = false;
			switch (startflg) {
				case 1:
				{
				canvascon.ValidCtrl();
				canvascon.CanvasCange(0);
				// popflg is cleared right after this, so the movies start only once per countdown.
				Camera.main.GetComponent<movieplay>().MovieStart();
				popflg =false;
					
					break;
				}
			default:
				{

					//空ファイルの場合
					if(GUI.Button(new Rect(180, 120, 100, 20), "OK"))
					{
						popflg = false;

					}
					break;
				}
			}


			gametime = 0f;
		}
	}
}
