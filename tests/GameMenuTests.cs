/*
 * Each test starts a session through Session or Host and advances simulated time with Host.Run. It
 * then checks the game manager's pause, game-over, ad and purchase paths through PlayerPrefs keys,
 * UI text, the loaded level and the text captured by Session.Log. Log checks search that captured
 * text for the lines the code under test writes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameMenuTests
{
	/// <summary>
	/// Lives come from the "lifes" key; the stub's GetInt gives 0 when the key is missing.
	/// </summary>
	static int Lives { get { return PlayerPrefs.GetInt("lifes"); } }

	[Fact]
	public void PauseStopsTimeAndShowsTheBestScoreAndLivesAndTheMenuButtonsWork()
	{
		GameObject player = Session.Game();
		Host.Run(1f);
		GameManager game = GameManager.Instance;
		// After one second of play, the pause must freeze both the player's x and the score over
		// the next second.
		game.PauseGame();
		float x = player.transform.position.x;
		int score = ScoreManager.Instance.GetCurrentScore();
		Host.Run(1f);
		Assert.Equal(x, player.transform.position.x);
		Assert.Equal(score, ScoreManager.Instance.GetCurrentScore());
		Assert.True(game.pausegameUI.activeSelf);
		// The best score is expected to equal this run's score, so no higher best score can be
		// stored when Session.Game starts.
		Assert.Equal("BEST SCORE: " + score, game.bestScore.text);
		Assert.Equal("LIVES: 5", GameObject.Find("lives").GetComponent<Text>().text);
		game.ResumeGame();
		Host.Run(0.5f);
		Assert.True(player.transform.position.x > x);
		Assert.False(game.pausegameUI.activeSelf);

		System.IO.StringWriter log = Session.Log();
		// Exit can only be checked through the log, because the stub's Application.Quit just
		// writes "Application quit".
		game.Exit();
		Assert.Contains("Application quit", log.ToString());
		game.Restart();
		// Restart reloads the level, and the old manager then compares equal to null because the
		// stub's == treats destroyed objects as null.
		Assert.True(game == null);
		Assert.Equal(2, Application.loadedLevel);
		GameManager.Instance.PauseGame();
		// Going to the menu from a paused game must set timeScale back to 1. Time.timeScale is a
		// static field that outlives the load, so a leftover 0 would carry into the menu.
		GameManager.Instance.GoToMainMenu();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GameOverTakesALifeReportsTheScoreAndShowsTheBoardASecondLater()
	{
		GameObject player = Session.Game();
		Host.Run(1f);
		// Nine earlier game overs make the hit below the tenth, which is why the achievement reads
		// 100%.
		PlayerPrefs.SetInt("GameoverCount", 9);
		System.IO.StringWriter log = Session.Log();
		Session.Hit(player, Session.Spawner.obstacle1);
		int score = ScoreManager.Instance.GetCurrentScore();
		GameManager game = GameManager.Instance;
		// One game over takes the count from 5 to 4.
		Assert.Equal(4, Lives);
		Assert.Contains("Achievement achievement_10_gameovers: 100%", log.ToString());
		Assert.Contains("Leaderboard score: " + score, log.ToString());
		// The board is still hidden at the moment of the hit and appears only after a second of
		// play.
		Assert.False(game.gameoverUI.activeSelf);
		Host.Run(1f);
		Assert.True(game.gameoverUI.activeSelf && game.simplePanel.activeSelf && !game.notEnoughLivesPanel.activeSelf);
		Assert.Equal("SCORE: " + score, game.currentScore.text);
		Assert.Equal("BEST SCORE: " + score, game.bestScore.text);
		Assert.Equal("LIVES: 4", GameObject.Find("lives").GetComponent<Text>().text);
		// The in-world TextMesh labels are read only after one more frame has run.
		Host.Run(Host.Frame);
		Assert.Equal("HighScore: " + score, GameObject.Find("highscore").GetComponent<TextMesh>().text);
		Assert.Equal("Score: " + score, GameObject.Find("Score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void WithNoLivesLeftTheCountStaysAtZeroAndThePanelSaysSo()
	{
		Host.Boot();
		// This is set after Boot so that the session starts with no lives left.
		PlayerPrefs.SetInt("lifes", 0);
		Host.Tap(Host.Center);
		MainMenuManager.Instance.Play();
		Host.Run(0.5f);
		Session.Hit(GameObject.Find("Player"), Session.Spawner.obstacle1);
		Host.Run(1f);
		// The count stays at 0 rather than going negative after a game over.
		Assert.Equal(0, Lives);
		Assert.True(GameManager.Instance.notEnoughLivesPanel.activeSelf);
		Assert.False(GameManager.Instance.simplePanel.activeSelf);
	}

	[Fact]
	public void EveryThirdGameOverShowsAnInterstitialUnlessAdsAreRemoved()
	{
		Session.Game();
		System.IO.StringWriter log = Session.Log();
		for (int i = 0; i < 6; i++)
		{
			if (i == 3) PlayerPrefs.SetString("RemoveAds", "true");
			Session.Hit(GameObject.Find("Player"), Session.Spawner.obstacle1);
			Host.Run(1f);
			// Split gives one more piece than there are matches, so this counts every
			// "interstitial shown" in the whole log. For i = 0 and 1 it expects 0. The third game
			// over (i = 2) shows one. From i = 3 RemoveAds is "true", so the total stays at 1.
			int shown = log.ToString().Split("interstitial shown").Length - 1;
			Assert.Equal(i >= 2 ? 1 : 0, shown);
			GameManager.Instance.Restart();
			Host.Run(0.5f);
		}
		// The count still rises on the three game overs that run with ads removed.
		Assert.Equal(6, PlayerPrefs.GetInt("GameoverCount"));
	}

	[Fact]
	public void ShareAndRatePrintTheStoreAddressAndLogTheirEvents()
	{
		Session.Game();
		PlayerPrefs.SetInt("highscore", 1234);
		System.IO.StringWriter log = Session.Log();
		GameManager.Instance.Share();
		GameManager.Instance.RateUs();
		string url = IAPManager.Instance.appURL;
		// The ? in the address is escaped because Assert.Matches reads a regular expression, and
		// (?s) lets .* run across line breaks.
		Assert.Matches("(?s)Share My High Score: I just got 1234 score .*" + url.Replace("?", "\\?"), log.ToString());
		Assert.Contains("Open URL: " + url, log.ToString());
		// Event names are matched character for character, so the logged strings must stay exactly
		// as written here.
		Assert.Contains("Analytics event: ButtonClicked / Share Button Clicked", log.ToString());
		Assert.Contains("Analytics event: ButtonClicked / Rats Us Button Clicked", log.ToString());
	}

	[Fact]
	public void AWatchedVideoGivesALifeAndWithNoneReadyTheAlertOffersItAgain()
	{
		Session.Game();
		GameManager game = GameManager.Instance;
		// With an ad ready, one video takes the lives from 5 to 6.
		game.WatchVideoAd();
		Assert.Equal(6, Lives);

		Advertisement.ready = false;
		System.IO.StringWriter log = Session.Log();
		game.WatchVideoAd();
		Assert.Equal(6, Lives);
		Assert.Contains("Alert No Video", log.ToString());
		Advertisement.ready = true;
		// With the ad ready again, the alert's button 1 plays the video: lives go from 6 to 7 and
		// ShowVideoAdsAgain is left at 0.
		TeensySocialManager.getInstance.NativeAlertButtonClicked(1);
		Assert.Equal(7, Lives);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowVideoAdsAgain"));

		// The store answers unpaid by default, so the 15-life purchase is only logged and the
		// lives stay at 7.
		game.GetFullLives();
		Assert.Contains("Store: lives15 not paid", log.ToString());
		Assert.Equal(7, Lives);
	}

	[Fact]
	public void PaidPurchasesGiveTheirItemsAndUnpaidOnesNothing()
	{
		Session.Game();
		// Unpaid purchases of items 0 to 5 change nothing; the stub's GetString gives "" for the
		// missing RemoveAds key.
		for (int i = 0; i < 6; i++) IAPManager.Instance.BuyStoreItem(i);
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(5, Lives);

		TeensySocialManager.getInstance.answerPaid = true;
		// Paid, the six items together give 6600 diamonds, remove the ads and add 15 lives (5 + 15
		// = 20).
		for (int i = 0; i < 6; i++) IAPManager.Instance.BuyStoreItem(i);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal(6600, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(20, Lives);
	}

	[Fact]
	public void TheAlertsSecondButtonBuysRemoveAdsAndARestoreReturnsIt()
	{
		Session.Game();
		TeensySocialManager store = TeensySocialManager.getInstance;
		// The restore opens the alert, but button 1 buys nothing while the store answers unpaid.
		IAPManager.Instance.RestorePurchase();
		store.NativeAlertButtonClicked(1);
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		store.answerPaid = true;
		store.NativeAlertButtonClicked(1);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		PlayerPrefs.SetString("RemoveAds", "");
		// With the store now answering paid, a restore sets RemoveAds back to "true" after it was
		// cleared.
		IAPManager.Instance.RestorePurchase();
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
	}
}
