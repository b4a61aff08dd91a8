using UnityEngine;

public class randomspeedatstart : MonoBehaviour {

	public bool isPowerup;

	// Use this for initialization
	void Start () {

		// insideUnitCircle has length at most 1, so powerups drift horizontally below 1.5, others
		// below 3.
		Vector2 direction = Random.insideUnitCircle;

		if (isPowerup) {
			direction *= Random.Range (1.0f, 1.5f);
			direction.y = 0;

			GetComponent<Rigidbody2D>().velocity = direction;

		} else {
			direction *= Random.Range (1.0f, 3.0f);


			GetComponent<Rigidbody2D> ().velocity = direction;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
