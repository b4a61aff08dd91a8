/*
 * Destroys its own game object when destroyself is called.
 */
using UnityEngine;

public class circlescript : MonoBehaviour {

public void destroyself(){
	Destroy(gameObject);
}

}
