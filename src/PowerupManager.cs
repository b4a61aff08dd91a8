using UnityEngine;
using System.Collections;

public class PowerupManager : MonoBehaviour {
	public enum PowerupType { SHIELD, DASH, GHOST, COMBO25X, COMBO50X };
	private static PowerupManager instance;
	public static PowerupManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<PowerupManager>();
			}
			return instance;
		}
	}

	public bool isShieldPowerup;
	public bool isDashPowerup;
	public bool isGhostPowerup;
	public bool isComboPowerup25x;
	public bool isComboPowerup50x;
	public float powerupTime = 5f;

	// The shield lasts until it takes a hit; the others end after powerupTime.
	public void ActivatePowerup(PowerupType type, charactercontrolscript player) {
		switch (type) {
		case PowerupType.SHIELD:
			isShieldPowerup = true;
			player.ActivateShield ();
			return;
		case PowerupType.DASH:
			isDashPowerup = true;
			player.ActivateDash ();
			break;
		case PowerupType.GHOST:
			isGhostPowerup = true;
			player.ActivateGhostMode ();
			break;
		case PowerupType.COMBO25X:
			isComboPowerup25x = true;
			break;
		case PowerupType.COMBO50X:
			isComboPowerup50x = true;
			break;
		}
		StartCoroutine (DeActivatePowerup (type, player));
	}

	IEnumerator DeActivatePowerup(PowerupType type, charactercontrolscript player) {
		yield return new WaitForSeconds (powerupTime);
		switch (type) {
		case PowerupType.DASH:
			isDashPowerup = false;
			player.DeActivateDash ();
			break;
		case PowerupType.GHOST:
			isGhostPowerup = false;
			player.DeActivateGhostMode ();
			break;
		case PowerupType.COMBO25X:
			isComboPowerup25x = false;
			break;
		case PowerupType.COMBO50X:
			isComboPowerup50x = false;
			break;
		}
	}

	public void DeActivateShieldAfterCollision(float time) {
		Invoke ("DeActivateShield", time);
	}

	void DeActivateShield() {
		isShieldPowerup = false;
	}
}
