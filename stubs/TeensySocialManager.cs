// Stand-in for the native social plugin: the store, the leaderboard, achievements, the share sheet and the alert dialog.
// It reaches no service and prints what it is asked. The store answers unpaid: only a test sets answerPaid.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InappItem {
	public string itemSKU;
}

public class TeensySocialManager : MonoBehaviour {
	public static event System.Action<string, bool> OnInAppPurchaseRequestFinishedEvent;
	public static event System.Action<string[]> OnRestorePurchasesRequestFinishedEvent;
	public static event System.Action<int> OnNativeAlertButtonClicked;
	private static TeensySocialManager instance;

	public static TeensySocialManager getInstance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<TeensySocialManager>();
			}
			return instance;
		}
	}

	public InappItem[] InappItems;
	public TeensyAchievement[] achievements;
	public bool answerPaid;
	private List<string> purchased = new List<string>();

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void BuyItemWithID(string itemId) {
		Debug.Log ("Store: " + itemId + (answerPaid ? " bought" : " not paid"));
		if (answerPaid) {
			purchased.Add (itemId);
		}
		if (OnInAppPurchaseRequestFinishedEvent != null) {
			OnInAppPurchaseRequestFinishedEvent (itemId, answerPaid);
		}
	}

	public void RestorePurchases() {
		if (OnRestorePurchasesRequestFinishedEvent != null) {
			OnRestorePurchasesRequestFinishedEvent (purchased.ToArray ());
		}
	}

	public void SubmitAchievementWithName(float percent, string name, bool showBanner) {
		foreach (TeensyAchievement achievement in achievements) {
			if (achievement.Name == name) {
				Debug.Log ("Achievement " + achievement.androidID + ": " + percent + "%");
				return;
			}
		}
		Debug.Log ("Unknown achievement: " + name);
	}

	public void ReportScore(int score) {
		Debug.Log ("Leaderboard score: " + score);
	}

	public void MediaShareWithText(string text, string title) {
		Debug.Log ("Share " + title + ": " + text);
	}

	public void ShowNativeAlert(string title, string message, string cancelBtnTitle, string otherBtnTitle) {
		Debug.Log ("Alert " + title + ": " + message + " [" + cancelBtnTitle + "] [" + otherBtnTitle + "]");
	}

	// The user pressed button index of the alert: 0 cancel, 1 the other.
	public void NativeAlertButtonClicked(int index) {
		if (OnNativeAlertButtonClicked != null) {
			OnNativeAlertButtonClicked (index);
		}
	}
}
