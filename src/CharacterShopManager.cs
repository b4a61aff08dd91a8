using UnityEngine;

public class CharacterShopManager : MonoBehaviour {
	private static CharacterShopManager instance;
	public static CharacterShopManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<CharacterShopManager>();
			}
			return instance;
		}
	}

	// One character is selected at a time: the one selected before becomes owned and deselected.
	public void DeSelectAll() {
		foreach (CharacterSelect character in FindObjectsOfType<CharacterSelect>()) {
			if (PlayerPrefs.GetString (character.gameObject.name).Equals ("SELECTED")) {
				PlayerPrefs.SetString (character.gameObject.name, "DESELECTED");
				character.myState = CharacterSelect.State.DEFAULT;
				character.CheckState ();
				character.CheckColor ();
			}
		}
	}
}
