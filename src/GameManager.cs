/*
 * Runs one game scene. Awake keeps only the player object named by "SELECTEDPLAYER", and Start
 * begins play at once. StartGame, PauseGame, ResumeGame and GameOver set gameState and flags, then
 * CheckState switches panels, volume, lives display and analytics for that state, and static
 * events notify listeners. Pausing sets Time.timeScale to 0, and each method that resumes or
 * leaves the scene sets it back to 1. GameOver increments a persisted "GameoverCount", which
 * drives achievements and an interstitial every third game over.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public enum GameState { NONE, MAINGAMESCENE, PAUSESCENE, GAMEOVERSCENE};
	/// <summary>
	/// Found lazily with FindObjectOfType on first Instance access, and stays null if the scene has
	/// no GameManager.
	/// </summary>
	private static GameManager instance ;
    public delegate void GameStarted();
    public static event GameStarted OnStartGame;
	public delegate void GamePaused ();
	public static event GamePaused OnPauseGame;
	public delegate void GameResumed ();
	public static event GameResumed OnResumeGame;


	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<GameManager>();
			}
			return instance;
		}
	}
		
	public bool isGameStarted;
	public bool isGamePause;
	public bool isGameOver;

	public GameState gameState;

	public GameObject maingameUI, pausegameUI;
	public GameObject gameoverUI, simplePanel, notEnoughLivesPanel;
	public Text bestScore;
	public Text currentScore;

	public GameObject[] allPlayersList;

	// Use this for initialization
	void Awake () {
		// The match is renamed "Player" and every other entry is deactivated. If no name matches,
		// for example when nothing is stored, all of them end up inactive.
		for(int i = 0; i < allPlayersList.Length;++i)
		{
			if(allPlayersList[i].name.Equals(PlayerPrefs.GetString("SELECTEDPLAYER")))
			{
				allPlayersList[i].gameObject.name = "Player";

			} else {
				allPlayersList[i].SetActive(false);
			}
		}
	}

	void Start () {
		StartGame ();
		// Caches an interstitial so that one can be ready when the game-over check runs.
		Chartboost.cacheInterstitial(CBLocation.Default);
	}

    void Update() {

    }


    public void StartGame()
    {
     
        isGameStarted = true;
		gameState = GameState.MAINGAMESCENE;
		CheckState();
        // A static event is null while it has no subscribers, so each raise is guarded.
        if (OnStartGame != null)
        {
            OnStartGame();
        }
       
    }

	public void PauseGame() {

		isGamePause = true;
		gameState = GameState.PAUSESCENE;
		CheckState();
		if (OnPauseGame != null)
		{
			OnPauseGame();
		}

		// The time scale drops only after the handlers have run, so they still run at normal
		// scale.
		Time.timeScale = 0.0f;

	}

	public void ResumeGame() {
		Time.timeScale = 1.0f;
		isGamePause = false;
		gameState = GameState.MAINGAMESCENE;
		CheckState();
		if (OnResumeGame != null)
		{
			OnResumeGame();
		}

	}

	public void GoToMainMenu()
	{
		// Time.timeScale is global and survives scene loads, so a paused game would otherwise stay
		// frozen after loading.
		Time.timeScale = 1.0f;
		Application.LoadLevel("MainMenu");
	}

	public void Restart()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Exit()
	{
		Time.timeScale = 1.0f;
		Application.Quit();
	}

	public void GameOver() {

		isGameStarted = false;
		isGameOver = true;
		gameState = GameState.GAMEOVERSCENE;
		// A missing key reads as 0, so the first game over stores 1.
		PlayerPrefs.SetInt ("GameoverCount", PlayerPrefs.GetInt ("GameoverCount") + 1);
		CheckGameoverAchievements (PlayerPrefs.GetInt ("GameoverCount"));
		// Runs before the delayed CheckState, so the GAMEOVERSCENE branch reads "lifes" after this
		// call.
		LifeManager.Instance.MinusLife ();

		TeensySocialManager.getInstance.ReportScore (ScoreManager.Instance.GetCurrentScore ());
		StartCoroutine (ShowGameoverUI ());

	}

	/// <summary>
	/// WaitForSeconds counts scaled time, which is 1 here because gameplay is not paused.
	/// </summary>
	IEnumerator ShowGameoverUI()
	{
		yield return new WaitForSeconds(1);
		CheckState ();
	}

	public void Share()
	{
		if ( PlayerPrefs.GetString ("SoundOn") == "true") {
			
		}
		AnalyticsHandler.Instance.LogGamerEvent ("ButtonClicked", "Share Button Clicked");
		TeensySocialManager.getInstance.MediaShareWithText ("I just got " + ScoreManager.Instance.GetBestScore () + " score in Jetman Freestyle! Think you can beat that? \n Get the game : "+IAPManager.Instance.appURL, "My High Score");
	}

	public void RateUs()
	{
		AnalyticsHandler.Instance.LogGamerEvent ("ButtonClicked", "Rats Us Button Clicked");
		Application.OpenURL(IAPManager.Instance.appURL);
	}

	public void WatchVideoAd()
	{
		
		AdsManager.Instance.ShowUnityVieoAds();
	}

	public void GetFullLives()
	{
		IAPManager.Instance.BuyStoreItem (5);

	}
		
	/// <summary>
	/// Exact equality submits each milestone only at the game over that reaches it. A count of 15
	/// submits nothing.
	/// </summary>
	void CheckGameoverAchievements(int gameoverCount)
	{
		if (gameoverCount == 10) {
			TeensySocialManager.getInstance.SubmitAchievementWithName (100.0f, "10 Gameovers", true);
		}
		if (gameoverCount == 20) {
			TeensySocialManager.getInstance.SubmitAchievementWithName (100.0f, "20 Gameovers", true);
		}
		if (gameoverCount == 30) {
			TeensySocialManager.getInstance.SubmitAchievementWithName (100.0f, "30 Gameovers", true);
		}
		if (gameoverCount == 40) {
			TeensySocialManager.getInstance.SubmitAchievementWithName (100.0f, "40 Gameovers", true);
		}
		if (gameoverCount == 50) {
			TeensySocialManager.getInstance.SubmitAchievementWithName (100.0f, "50 Gameovers", true);
		}
	}

	/// <summary>
	/// NONE only hides panels. Every other state shows its own panel and hides the rest.
	/// </summary>
	public void CheckState () {

		switch(gameState)
		{
		case GameState.NONE:
			maingameUI.SetActive(false);
			pausegameUI.SetActive(false);
			gameoverUI.SetActive(false);
			break;
		case GameState.MAINGAMESCENE:
			maingameUI.SetActive(true);
			LifeManager.Instance.HideLife();
			bestScore.gameObject.SetActive(false);
			pausegameUI.SetActive(false);
			gameoverUI.SetActive(false);
			SoundManager.Instance.SetVolume(0.25f);
			if (AnalyticsHandler.Instance != null) {
				AnalyticsHandler.Instance.LogGameScene ("Main Game");
			}
			break;
		case GameState.PAUSESCENE:
			pausegameUI.SetActive(true);
			bestScore.text = "BEST SCORE: " + ScoreManager.Instance.GetBestScore();
			bestScore.gameObject.SetActive(true);
			LifeManager.Instance.ShowLife ();
			maingameUI.SetActive(false);
			gameoverUI.SetActive(false);
			AnalyticsHandler.Instance.LogGameScene ("Pause Game");
			break;
		case GameState.GAMEOVERSCENE:
			gameoverUI.SetActive(true);
			bestScore.text = "BEST SCORE: " + ScoreManager.Instance.GetBestScore();
			bestScore.gameObject.SetActive(true);
			// Zero or fewer "lifes" shows the not-enough-lives panel instead of the simple one.
			if (PlayerPrefs.GetInt ("lifes") <= 0) {
				notEnoughLivesPanel.SetActive (true);
				simplePanel.SetActive (false);
			} else {
				simplePanel.SetActive (true);
				notEnoughLivesPanel.SetActive (false);
			}
			currentScore.text = "SCORE: " + ScoreManager.Instance.GetCurrentScore();
			LifeManager.Instance.ShowLife ();
				maingameUI.SetActive (false);
				pausegameUI.SetActive (false);
				SoundManager.Instance.SetVolume (1f);
			AnalyticsHandler.Instance.LogGameScene ("Gameover");
			// Counts 3, 6 and 9 qualify. An ad shows only when "RemoveAds" is not "true" and one
			// is cached, and a new one is cached right after it is shown.
			if (PlayerPrefs.GetInt ("GameoverCount") % 3 == 0) {

				if(!PlayerPrefs.GetString("RemoveAds").Equals("true"))
				{
					if (Chartboost.hasInterstitial(CBLocation.Default))
					{
						Chartboost.showInterstitial(CBLocation.Default);
						Chartboost.cacheInterstitial(CBLocation.Default);
					}
					else
					{
						Debug.Log("CB Ads are not available.");
					}
				}
			}


			break;
		}
	}

}
