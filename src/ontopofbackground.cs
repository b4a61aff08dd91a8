using UnityEngine;

public class ontopofbackground : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Text objects with these names sort on the UI layer and all others on character, both at
		// order 3.
		if (gameObject.name == "score" || gameObject.name == "highscore" || gameObject.name == "Score") {
			GetComponent<Renderer> ().sortingLayerName = "UI";
			GetComponent<Renderer> ().sortingOrder = 3;
		} else {
			GetComponent<Renderer> ().sortingLayerName = "character";
			GetComponent<Renderer> ().sortingOrder = 3;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
