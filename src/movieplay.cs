/*
 * Puts each path in start.filepath onto a sphere in the scene, playing .ogg files as looping movie
 * textures with their audio and loading any other file as a still image texture. Spheres are
 * looked up by the name Sphere{count}-{index}, so which set is used depends on how many files are
 * loaded. MovieStart turns VR on and stores that count in past_spherenum, and SphereInvalid later
 * uses the same count to clear and hide those spheres.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class movieplay : MonoBehaviour {

	//本体保存
	string URL;

	/// <summary>
	/// Holds each URL's extension in MovieStart's order, so entry i matches filepath entry i.
	/// </summary>
	private ArrayList check_extension = new ArrayList();

	Transform SphereTran;
	/// <summary>
	/// Five slots, matching the five path slots in start.
	/// </summary>
	WWW[] www = new WWW[5];
	MovieTexture[] movTex = new MovieTexture[5];
	//sphereの登録数
	public int past_spherenum;

	//--------------------------------------
	//読み込んだファイルで映像開始
	public void MovieStart () {
		Resources.UnloadUnusedAssets();
		UnityEngine.VR.VRSettings.enabled = true;

		// Must be set before GetSphereName is called, because the name includes this count; with 3
		// files the spheres are Sphere3-1 to Sphere3-3.
		past_spherenum = start.filepath.Count;
		check_extension.Clear();
		for (int i = 0; i < start.filepath.Count ; i++) {
			//spherの場所
			SphereTran= GameObject.Find("SphereParent").transform.Find(GetSphereName(i));
			SphereTran.gameObject.SetActive(true);

			URL = "file:///" + start.filepath[i].ToString();
			Debug.Log(URL);
			// Takes the text from the last dot onward, so a file ending in .ogg gives ".ogg"; the
			// match below is exact.
			check_extension.Add( URL.Substring( URL.LastIndexOf(".")));
			if(check_extension[i].ToString() == ".ogg"){
				StartCoroutine(LoadMovie(URL,i));
			}else{
				StartCoroutine(PicPaste(URL,i));
			}
		}

	}

	IEnumerator LoadMovie(string url,int i) {

		www[i] = new WWW(url);
		movTex[i] = www[i].movie;

		// Waits one frame at a time until the download is done and the movie is ready to play.
		while(!movTex[i].isReadyToPlay || !www[i].isDone){
			Debug.Log (www[i].progress*100);
			yield return null;
		}

		GetRenderer(i).material.mainTexture = movTex[i];
		GetAudio(i).clip = movTex[i].audioClip;
		((MovieTexture)GetRenderer(i).material.mainTexture).loop = true;
		Play(i);

		// The material and audio source keep their references to the texture and clip; only the
		// array slots are cleared.
		www[i].Dispose();
		www[i] = null;
		movTex[i] = null;

	}
	//---------------------------
	//VR終了
	public void VRmodePause(){
		UnityEngine.VR.VRSettings.enabled = false;
	}
	//---------------------------
	void Play(int i)
	{
		GetAudio(i).Play();
		((MovieTexture)GetRenderer(i).material.mainTexture).Play();
	}

	void Pause(int i)
	{
		GetAudio(i).Pause();
		((MovieTexture)GetRenderer(i).material.mainTexture).Pause();
	}

	//---------------------
	//SphereName
	private string GetSphereName(int i){

		// Switches to 1-based numbering: index 0 with 2 files gives Sphere2-1.
		i++;
		return "Sphere"+ past_spherenum +"-"+ i.ToString();
	}

	private GameObject FindValidSphere(int i){

		return GameObject.Find(GetSphereName(i));
	}

	//-----------------

	private Renderer GetRenderer(int i){
		return FindValidSphere(i).GetComponent<Renderer>();
	}

	private AudioSource GetAudio(int i){
		return FindValidSphere(i).GetComponent<AudioSource>();
	}

	//画像版
	IEnumerator PicPaste(string url,int i){
		// The WWW is disposed when the coroutine leaves this block, after the texture has been
		// assigned.
		using (WWW www = new WWW(url)){
			while(!www.isDone){
				yield return null;
			}
			GetRenderer(i).material.mainTexture = www.texture;
		}
	}

	public void SphereInvalid (){
		if (past_spherenum != 0) {
			// Uses the stored count rather than the current filepath size, so it reaches the
			// spheres that MovieStart turned on even if the list has changed since.
			for (int i = 0; i < past_spherenum; i++) {
				int num = i + 1;
				GetRenderer (i).material.mainTexture = null;
				GetAudio (i).clip = null;
				GameObject.Find("Sphere"+ past_spherenum +"-"+ num.ToString()).SetActive (false);
			}
		}
	}
}
