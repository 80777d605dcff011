/*
 * Removes one entry from start.filepath when its delete button is clicked, then renumbers the path
 * labels that are still shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class delfiles : MonoBehaviour {

	public void OnButtonClick () {
		string checkname = this.name;
		int count = checkname.Length;
		// Only the last character of the button name is read, so a name ending in 3 gives index 2.
		int num = int.Parse(checkname.Substring(count-1, 1)) -1;
		// Removing any entry but the last shifts the later ones down, so every label is cleared
		// and rewritten; removing the last entry only hides its label.
		if(num + 1 < start.filepath.Count){
			start.filepath.RemoveAt(num);
			for (int j = 0; j < start.filetext.Length; j++) {
				start.filetextcom [j].text = string.Empty;
				start.filetext [j].SetActive (false);
			}
			for (int i = 0; i < start.filepath.Count; i++) {						
				start.filetext [i].SetActive (true);
				int n = i + 1;					
				start.filetextcom [i].text = n + ": " + start.filepath [i].ToString ();
			}
		}else{
			start.filepath.RemoveAt(num);
			start.filetext [num].SetActive (false);
		}
		
	}
}
