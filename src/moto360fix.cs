using UnityEngine;

public class moto360fix : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (Screen.width != Screen.height)
        {
            
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
