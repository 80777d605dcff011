/*
 * On click, asks noticepop for the start countdown if at least one file is chosen, or otherwise
 * for a message that one is needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class okscript : MonoBehaviour {

	//スクリプト先及びファイル数指定
	public void OnButtonClick () {

		if(start.filepath.Count > 0){
			noticepop n = Camera.main.GetComponent<noticepop>();
			n.shownotice("VRモードを開始します。\r\nHMDを装着してください。\r\n\r\n開始まで残り  ",1);

		}else{
			noticepop n = Camera.main.GetComponent<noticepop>();
			n.shownotice("起動にはファイルが１つ以上必要です。",0);
		}
	}
}
