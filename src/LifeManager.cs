using UnityEngine;
using UnityEngine.UI;

public class LifeManager : MonoBehaviour {
	private static LifeManager instance;
	public static LifeManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<LifeManager>();
			}
			return instance;
		}
	}

	public int maxLifes = 5;
	public Text lifeText;

	void Awake () {
		if (!PlayerPrefs.HasKey ("lifes")) {
			PlayerPrefs.SetInt ("lifes", maxLifes);
		}
	}

	public void MinusLife() {
		if (PlayerPrefs.GetInt ("lifes") > 0) {
			PlayerPrefs.SetInt ("lifes", PlayerPrefs.GetInt ("lifes") - 1);
		}
	}

	public void AddLife(int lifes) {
		PlayerPrefs.SetInt ("lifes", PlayerPrefs.GetInt ("lifes") + lifes);
	}

	public void ShowLife() {
		lifeText.text = "LIVES: " + PlayerPrefs.GetInt ("lifes");
		lifeText.gameObject.SetActive (true);
	}

	public void HideLife() {
		lifeText.gameObject.SetActive (false);
	}
}
