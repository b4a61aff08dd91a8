using UnityEngine;

public class ScoreManager : MonoBehaviour {
	private static ScoreManager instance;
	public static ScoreManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<ScoreManager>();
			}
			return instance;
		}
	}

	public scorescript scoreText;
	public gameoverscript gameoverBoard;
	private int currentScore;

	public void UpdateScore(int score) {
		currentScore = score;
		if (score > GetBestScore ()) {
			PlayerPrefs.SetInt ("highscore", score);
		}
		scoreText.updatescore (score);
		gameoverBoard.setscore (score);
	}

	public int GetCurrentScore() {
		return currentScore;
	}

	public int GetBestScore() {
		return PlayerPrefs.GetInt ("highscore");
	}
}
