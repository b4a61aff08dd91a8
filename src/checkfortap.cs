/*
 * Starts or restarts the game from a clicked 3D collider. On each left press it casts a ray from
 * the main camera through the pointer, and it acts only if the hit object has this object's name
 * and that name is one of the two button names. The play button starts the game and destroys
 * itself, and the replay button reloads the current scene.
 */
using UnityEngine;

public class checkfortap : MonoBehaviour {

	public Transform gamestarter,player;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
		if(Input.GetMouseButtonDown (0)){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hit = new RaycastHit ();

            if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                // Any collider whose object shares this name triggers the action, not only this
                // object's own collider.
                if (hit.collider.gameObject.name == gameObject.name && gameObject.name == "play_button")
                {
                    GameManager.Instance.StartGame();
                    Destroy(gameObject);
                }
                if (hit.collider.gameObject.name == gameObject.name && gameObject.name == "replay_button")
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
		}
	}
}
