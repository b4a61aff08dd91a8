/*
 * Moves every child that has a parralaxlayer component by the opposite of the main camera's
 * movement since the last frame. Layers are gathered once at Start, so children added later are
 * not moved. LateUpdate runs after every Update, so the camera's movement for the frame is already
 * done when it is read; e.g. a camera step of +0.2 in x calls Move(−0.2, 0).
 */
using UnityEngine;
using System.Collections;

public class parallaxing : MonoBehaviour {

	private float prevposX;
	private float currposX;
	private float prevPosY;
	private float currPosY;
	/// <summary>
	/// Holds parralaxlayer components in an untyped list, and Move's foreach casts each element
	/// back.
	/// </summary>
	ArrayList parrallaxLayers = new ArrayList();
	// Use this for initialization
	void Start () {
		 prevposX = Camera.main.transform.position.x;
		 prevPosY = Camera.main.transform.position.y;
		SetLayers ();

	}
	
	void LateUpdate(){
		//move the layers by the camera's movement since the last frame
		currposX = Camera.main.transform.position.x;
		currPosY = Camera.main.transform.position.y;
		Move (prevposX - currposX, prevPosY-currPosY);

		 prevposX = Camera.main.transform.position.x;
		 prevPosY = Camera.main.transform.position.y;

	}

	void SetLayers(){
		parrallaxLayers.Clear ();
		for (int i = 0; i < transform.childCount; i++) {
			parralaxlayer layer = transform.GetChild(i).GetComponent<parralaxlayer>();
			if(layer!=null){
				parrallaxLayers.Add (layer);
			}
		}
	}

	void Move(float deltaX, float deltaY){
		foreach (parralaxlayer layer in parrallaxLayers) {
			layer.Move(deltaX, deltaY);
		}
	}
}
