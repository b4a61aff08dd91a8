using UnityEngine;


public class scorescript : MonoBehaviour {

	public Transform gamecheckertrans;
    int myscore;

	public bool isscoreequal;

	public Transform gameover;

	bool isgameoverspawned;

    bool scoreshown = true;

    int increment = 1;

	// Use this for initialization
	void Start () {

	}

    public void updatescore(int score) {

        myscore=score;

	}
	
	// Update is called once per frame
	void Update () {

        // With a gap over 12, stepping by 2 catches up faster and cannot overshoot the target.
        if (int.Parse(GetComponent<TextMesh>().text) + 12 < myscore) {
            increment = 2;
        } else {
            increment = 1;
        }

        //if our score, which is a string, is lower than the target score, which is an int, increment our score
        if (int.Parse(GetComponent<TextMesh>().text)<myscore){
			GetComponent<TextMesh> ().text = "" + (int.Parse(GetComponent<TextMesh> ().text) + increment);
            
			// Only set while counting up, so it keeps its last value once the display reaches the
			// target.
			if (myscore == int.Parse(GetComponent<TextMesh>().text)) {
                isscoreequal = true;
            } else {
                isscoreequal = false;
            }
		}
	}
}
