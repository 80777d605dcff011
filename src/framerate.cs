/*
 * Sets the application's target frame rate to 90 on Awake.
 */
using UnityEngine;
 
public class framerate : MonoBehaviour {
 
	void Awake () {
	Application.targetFrameRate = 90; // 任意の数値に設定（30,60,90）
	}
}
