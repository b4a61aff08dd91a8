/*
 * Shows a sprite, begins fading it after one second and loads the next scene index after two; a
 * left press loads it at once. At Start it splits the device model on spaces and commas, and it
 * sets a PlayerPrefs flag when a token is exactly "360" and the screen is not landscape-left.
 */
using UnityEngine;

public class loadmainscene : MonoBehaviour {
	
	bool fading;
	// Use this for initialization
	void Start () {
		char[] delimiterChars = {' ', ','};
		string modelname = SystemInfo.deviceModel;
		string[] arrName = modelname.Split(delimiterChars);
		print (arrName);
		foreach (string s in arrName) {
			print(s);
			if(s=="360" && Screen.orientation != ScreenOrientation.LandscapeLeft){
				PlayerPrefs.SetInt("ismoto360",1);
			}
		}
		Invoke ("loadscene", 2f);
		Invoke ("startfading", 1f);
	}

	void startfading(){
		fading = true;
	}

	void loadscene(){
		Application.LoadLevel (Application.loadedLevel + 1);		
	}
	void Update(){
		if (fading) {
			// Alpha drops 0.02 per frame, so a fully opaque sprite clears in 50 frames, a pace
			// that depends on frame rate.
			GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, GetComponent<SpriteRenderer> ().color.a - 0.02f);
		}
		if (Input.GetMouseButtonDown (0)) {
			CancelInvoke ("loadscene");
			loadscene();
		}
	}
	
}
