using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {
	private static AdsManager instance;
	public static AdsManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<AdsManager>();
			}
			return instance;
		}
	}

	// A rewarded video watched to the end gives a life; with none ready the player is asked to try again.
	public void ShowUnityVieoAds() {
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show ("rewardedVideo", options);
		} else {
			PlayerPrefs.SetInt ("ShowVideoAdsAgain", 1);
			IAPManager.Instance.ShowNativeAlert ("No Video", "No video is ready to watch. Try again?", "Cancel", "Try Again");
		}
	}

	void HandleShowResult(ShowResult result) {
		if (result == ShowResult.Finished) {
			LifeManager.Instance.AddLife (1);
		}
	}
}
