/*
 * A persistent purchase handler. Awake sets appURL and marks the object DontDestroyOnLoad, and
 * Start destroys every instance except the first in the FindObjectsOfType array. Purchase results
 * arrive through TeensySocialManager events and are matched by InappItems index: 0 removes ads, 1
 * to 4 add diamonds and 5 adds 15 lives. Handlers are attached in OnEnable and detached in
 * OnDisable.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour {
	/// <summary>
	/// Resolved lazily with FindObjectOfType on first Instance access.
	/// </summary>
	private static IAPManager instance;
	[HideInInspector]
	public string appURL = string.Empty;
	public static IAPManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<IAPManager>();
			}
			return instance;
		}
	}
	void OnEnable(){

		TeensySocialManager.OnInAppPurchaseRequestFinishedEvent += OnItemPurchased;
		TeensySocialManager.OnRestorePurchasesRequestFinishedEvent +=OnRestorePurchaseFinished;
		TeensySocialManager.OnNativeAlertButtonClicked += HandleOnNativeAlertButtonClicked;


	}

	/// <summary>
	/// The static events hold references to this object. A duplicate destroyed in Start detaches
	/// its handlers here, so it cannot apply a purchase a second time.
	/// </summary>
	void OnDisable(){
		TeensySocialManager.OnInAppPurchaseRequestFinishedEvent -= OnItemPurchased;
		TeensySocialManager.OnRestorePurchasesRequestFinishedEvent -=OnRestorePurchaseFinished;
		TeensySocialManager.OnNativeAlertButtonClicked -= HandleOnNativeAlertButtonClicked;
	}

	void Awake () {
		appURL = "https://play.google.com/store/apps/details?id=com.cynevan.jetmanfreestyle";
		DontDestroyOnLoad (this);
		Debug.Log (appURL);
	}

	void Start ()
	{
		IAPManager[] objs = GameObject.FindObjectsOfType<IAPManager>();

		if (objs.Length > 1)
		{
			for (int i = objs.Length - 1; i > 0; i--)
			{
				Destroy(objs[i].gameObject);
			}
		}
	}

	/// <summary>
	/// itemIndex indexes InappItems: GameManager.GetFullLives passes 5, and the alert handler
	/// passes 0.
	/// </summary>
	public void BuyStoreItem(int itemIndex){
		Debug.Log ("Starting IAP Processes with id: " + TeensySocialManager.getInstance.InappItems [itemIndex].itemSKU);
        TeensySocialManager.getInstance.BuyItemWithID(TeensySocialManager.getInstance.InappItems[itemIndex].itemSKU);
	}

	public void RestorePurchase()
	{
		TeensySocialManager.getInstance.RestorePurchases();
	}

	/// <summary>
	/// The ID is compared against six SKUs, and a failed purchase changes nothing. For example, a
	/// success on index 2 raises a balance of 200 to 700.
	/// </summary>
	void OnItemPurchased(string itemId, bool success){
		if (success && itemId == TeensySocialManager.getInstance.InappItems [0].itemSKU) {
			PlayerPrefs.SetString("RemoveAds" , "true");

		}

		if (success && itemId == TeensySocialManager.getInstance.InappItems [1].itemSKU) {
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") + 100);
		}
		if (success && itemId == TeensySocialManager.getInstance.InappItems [2].itemSKU) {
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") + 500);
		}
		if (success && itemId == TeensySocialManager.getInstance.InappItems [3].itemSKU) {
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") + 1000);
		}
		if (success && itemId == TeensySocialManager.getInstance.InappItems [4].itemSKU) {
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") + 5000);
		}
		if (success && itemId == TeensySocialManager.getInstance.InappItems [5].itemSKU) {
			LifeManager.Instance.AddLife (15);
		}

	}

	/// <summary>
	/// Only the first restored item is checked, and an empty array is ignored.
	/// </summary>
	void OnRestorePurchaseFinished(string[] items){

		if (items.Length>0 && items [0].Equals( TeensySocialManager.getInstance.InappItems [0].itemSKU)) {
			PlayerPrefs.SetString("RemoveAds" , "true");

		}
	}

	public void ShowNativeAlert (string title, string message, string cancelBtnTitle, string otherBtnTitle){
		TeensySocialManager.getInstance.ShowNativeAlert (title, message, cancelBtnTitle, otherBtnTitle);

	}

	/// <summary>
	/// Index 1 shows a video ad once while "ShowVideoAdsAgain" is 1, clearing the flag. Otherwise
	/// it starts the purchase of item 0. Other indices do nothing.
	/// </summary>
	void HandleOnNativeAlertButtonClicked (int index)
	{

		if (index == 1) {
			if(PlayerPrefs.GetInt("ShowVideoAdsAgain") == 1)
			{
				AdsManager.Instance.ShowUnityVieoAds();
				PlayerPrefs.SetInt("ShowVideoAdsAgain", 0);
			}
			else
			{
				BuyStoreItem (0);

			}
		}
	}
}
