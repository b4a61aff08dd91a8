using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {
	private static MainMenuManager instance;
	public static MainMenuManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<MainMenuManager>();
			}
			return instance;
		}
	}

	public Text[] diamondsTexts;

	void Start () {
		UpdateAllDiamondsText ();
	}

	public void UpdateAllDiamondsText() {
		foreach (Text diamondsText in diamondsTexts) {
			diamondsText.text = PlayerPrefs.GetInt ("Diamonds").ToString ();
		}
	}

	public void Play() {
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
