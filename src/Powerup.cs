using UnityEngine;

/// <summary>
/// The pickup on each power-up: the Player running into it starts its kind and removes it.
/// </summary>
public class Powerup : MonoBehaviour {
	public PowerupManager.PowerupType type;

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name == "Player") {
			PowerupManager.Instance.ActivatePowerup (type, coll.gameObject.GetComponent<charactercontrolscript> ());
			Destroy (gameObject);
		}
	}
}
