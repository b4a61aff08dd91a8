using UnityEngine;


public class starttutorialscript : MonoBehaviour {
    bool fadedout;

    bool abouttobedeleted;

    public Transform playbutton;

    // Use this for initialization
    void Start () {
		
	}
	void deleteself(){
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {

		//if the play button is destroyed and we are not about to be deleted yet then start fading and destroy this one after 3 seconds
		if (playbutton == null && !abouttobedeleted) {
			abouttobedeleted = true;
			// Invoke finds the method by name, so renaming deleteself silently breaks the removal.
			Invoke ("deleteself", 3);
		}

		//start fading out
		if (abouttobedeleted) {
			// Alpha moves 0.1 per frame, so the hint blinks between 0 and 1 until deleteself runs.
			if (!fadedout) {
				GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, GetComponent<SpriteRenderer> ().color.a - 0.1f);

				if (GetComponent<SpriteRenderer> ().color.a <= 0) {
					fadedout = true;
				}



			}	else {
				GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, GetComponent<SpriteRenderer> ().color.a + 0.1f);

                if (GetComponent<SpriteRenderer>().color.a >= 1) {
                    fadedout = false;
                }

			}
		}


	}
}
