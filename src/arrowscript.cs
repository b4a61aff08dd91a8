using UnityEngine;
using System.Collections.Generic;

public class arrowscript : MonoBehaviour {

	public Queue<Transform> mountainsq = new Queue<Transform>();

	// Points at the first big obstacle still ahead; destroyed ones and those behind the arrow leave the queue.
	void Update () {
		while (mountainsq.Count > 0 && (mountainsq.Peek () == null || mountainsq.Peek ().position.x < transform.position.x)) {
			mountainsq.Dequeue ();
		}
		if (mountainsq.Count > 0) {
			Vector3 dir = mountainsq.Peek ().position - transform.position;
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, Mathf.Rad2Deg * Mathf.Atan2 (dir.y, dir.x)));
		}
	}
}
