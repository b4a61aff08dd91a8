/*
 * A shop entry for one character whose ownership is stored in PlayerPrefs under the GameObject's
 * name, as "PURCHASED", "SELECTED", "DESELECTED" or empty. Start reads that string to set the
 * price label and myState, then CheckState shows the matching images. SelectMe either selects an
 * owned character or buys it from the persisted "Diamonds" balance. Selecting goes through
 * CharacterShopManager.Instance.DeSelectAll and writes "SELECTEDPLAYER", which GameManager.Awake
 * reads to pick the player object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelect : MonoBehaviour {
	public enum State {DEFAULT, SELECTED}; 
	public State myState;

	public Image defaultImage;
	public Image selectedImage;
	public Image diamondImage;
	public Text priceText, selectedText;
	public int myPrice;

	// Use this for initialization
	void Start ()
	{
		// The price is greyed only when the entry is unaffordable and not owned. For example, with
		// 50 diamonds, a price of 100 and no stored string, the label turns grey.
		if(PlayerPrefs.GetInt("Diamonds") < myPrice)
		{
			if(!PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED") && !PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED")) {
				priceText.color = new Color(183.0f / 255.0f, 184.0f/255.0f,183.0f / 255.0f);
			}

		}

		priceText.text = myPrice.ToString();


		if(PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED") || PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED"))
		{
			priceText.text = "Own";
		}
			
		// An entry with nothing stored yet that is set to SELECTED in the Inspector is recorded as
		// owned, so it costs nothing.
		if(PlayerPrefs.GetString(gameObject.name).Equals(string.Empty) || PlayerPrefs.GetString(gameObject.name) == null)
		{
			if(myState == State.SELECTED)
			{
				PlayerPrefs.SetString(gameObject.name, "PURCHASED");
				myState = State.SELECTED;
			}

		}


		// A stored state overrides the Inspector value of myState, while "PURCHASED" leaves it
		// unchanged.
		if(PlayerPrefs.GetString(gameObject.name).Equals("SELECTED")) {
			myState = State.SELECTED;
		}
		if(PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED")) {
			myState = State.DEFAULT;
		}
			


		CheckState();

		Debug.Log("Selected Player: "+PlayerPrefs.GetString("SELECTEDPLAYER"));
	}

	/// <summary>
	/// An owned entry is just selected. Otherwise the purchase runs only when the balance covers
	/// myPrice. With too few diamonds nothing changes.
	/// </summary>
	public void SelectMe() {
		if(PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED") || PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED"))
		{
			myState = State.SELECTED;
			CheckState();
		} else {
			if(PlayerPrefs.GetInt("Diamonds") >= myPrice)
			{
				if(!PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED") && !PlayerPrefs.GetString(gameObject.name).Equals("SELECTED"))
				{
					PlayerPrefs.SetString(gameObject.name, "PURCHASED");
					PlayerPrefs.SetString("SELECTEDPLAYER", gameObject.name);
					PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - myPrice);
					myState = State.SELECTED;
					MainMenuManager.Instance.UpdateAllDiamondsText();

					CheckState();
				}
			}
		}
	}

	/// <summary>
	/// In the SELECTED branch, DeSelectAll runs before this entry writes "SELECTED" and
	/// "SELECTEDPLAYER", so this entry's writes come last.
	/// </summary>
	public void CheckState () {
		switch(myState)
		{
		case State.DEFAULT:
			defaultImage.gameObject.SetActive(true);
			priceText.gameObject.SetActive(true);
			diamondImage.gameObject.SetActive(true);
			selectedImage.gameObject.SetActive(false);
			selectedText.gameObject.SetActive(false);
			break;
		case State.SELECTED:
			CharacterShopManager.Instance.DeSelectAll();

			selectedImage.gameObject.SetActive(true);
			selectedText.gameObject.SetActive(true);
			PlayerPrefs.SetString(this.gameObject.name, "SELECTED");
			PlayerPrefs.SetString("SELECTEDPLAYER", this.gameObject.name);
			priceText.gameObject.SetActive(false);
			defaultImage.gameObject.SetActive(false);
			diamondImage.gameObject.SetActive(false);

			break;
		}
	}

	/// <summary>
	/// Repeats Start's colour and "Own" logic without touching myState. It only ever sets grey and
	/// never restores another colour.
	/// </summary>
	public void CheckColor()
	{
		if(PlayerPrefs.GetInt("Diamonds") < myPrice)
		{
			if(!PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED") && !PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED")) {
				priceText.color = new Color(183.0f / 255.0f, 184.0f/255.0f,183.0f / 255.0f);
			}

		}

		if(PlayerPrefs.GetString(gameObject.name).Equals("PURCHASED") || PlayerPrefs.GetString(gameObject.name).Equals("DESELECTED"))
		{
			priceText.text = "Own";
		}
	}
}
