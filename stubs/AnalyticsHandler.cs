// Stand-in for the analytics service: it sends nothing and prints each event.
using UnityEngine;

public class AnalyticsHandler : MonoBehaviour {
	private static AnalyticsHandler instance;

	public static AnalyticsHandler Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<AnalyticsHandler>();
			}
			return instance;
		}
	}

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void LogGamerEvent(string category, string action) {
		Debug.Log ("Analytics event: " + category + " / " + action);
	}

	public void LogGameScene(string sceneName) {
		Debug.Log ("Analytics scene: " + sceneName);
	}
}
