/*
 * Shows the final score and the saved high score on two child TextMesh objects found by name at
 * Start. setscore only stores the value, and the text is written once, on the first Update after
 * both children are found, so setscore must be called before then. A score above the stored
 * highscore replaces it in PlayerPrefs before the text is written.
 */
using UnityEngine;

public class gameoverscript : MonoBehaviour {

	public Transform highscore,Score;
	private bool scoreset;
	private int myscore;
	// Use this for initialization
	void Start () {
		foreach (Transform child in transform) {
			if(child.gameObject.name=="highscore"){
				highscore = child;
			}
			if(child.gameObject.name=="Score"){
				Score = child;
			}
		}
	}

	public void setscore(int score){
		myscore = score;
	}
	// Update is called once per frame
	void Update () {
		if (highscore != null && Score != null && !scoreset) {
			scoreset = true;
			setmscore();
		}
	}

	void setmscore(){
		if (PlayerPrefs.GetInt ("highscore") < myscore) {
			PlayerPrefs.SetInt("highscore",myscore);
		}
		highscore.GetComponent<TextMesh> ().text = "HighScore: " + PlayerPrefs.GetInt("highscore");
		Score.GetComponent<TextMesh> ().text = "Score: " + myscore.ToString ();
	}

}
