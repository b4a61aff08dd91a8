/*
 * Once the object is more than 15 units left of the main camera, a moon takes moonPos's x while
 * keeping its own y and z; anything else is destroyed.
 */
using UnityEngine;

public class removeifbehindcamera : MonoBehaviour {

    public bool isMoon;
	public Transform safer;

	public bool transet;

    public Transform moonPos;
    // Use this for initialization
    void Start () {
        // If several children are named safeplace, the last one found is kept.
        foreach (Transform child in transform) {
			if (child.gameObject.name == "safeplace") {
				safer = child;
			}
		}
		transet = true;

	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.x < Camera.main.transform.position.x - 15f)
        {
            if (isMoon)
            {
                Vector3 pos = moonPos.position;

                pos.y = transform.position.y;
                pos.z = transform.position.z;
                transform.position = pos;

            }
            else
            {
                Destroy(gameObject);
            }
            
        }
	}
}
