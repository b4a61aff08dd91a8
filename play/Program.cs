// The start: plays one session from the splash to game over on fixed input and prints the log and the result.
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Boot();
		Host.Run(2.5f);
		MainMenuManager.Instance.Play();
		Host.Run(0.5f);
		Host.TapOn(GameObject.Find("play_button"));
		Host.Run(1f);

		GameObject player = GameObject.Find("Player");
		Host.Press(Host.Center);
		foreach (Vector3 drag in new[] { new Vector3(0f, 150f, 0f), new Vector3(0f, -150f, 0f), new Vector3(120f, 0f, 0f), new Vector3(-120f, 0f, 0f) })
		{
			Input.mousePosition = Host.Center + drag;
			Host.Run(0.5f);
		}
		Host.Release();
		Host.Run(30f);

		obstaclespawningscrpit spawner = Object.FindObjectOfType<obstaclespawningscrpit>();
		for (int i = 0; i < 15; i++)
		{
			Host.Contact(player, Host.Spawn(spawner.ring, player.transform.position));
			Host.Run(0.1f);
		}
		Host.Contact(player, Host.Spawn(spawner.goldenRing, player.transform.position));
		Host.Run(2f);
		Host.Contact(player, Host.Spawn(spawner.powerups[(int)PowerupManager.PowerupType.COMBO25X], player.transform.position));
		Host.Run(6f);
		Host.Contact(player, Host.Spawn(spawner.smallob1, player.transform.position));
		Host.Run(4f);
		GameManager.Instance.PauseGame();
		Host.Run(2f);
		GameManager.Instance.ResumeGame();
		Host.Run(5f);
		Host.Contact(player, Host.Spawn(spawner.obstacle2, player.transform.position));
		Host.Run(2f);

		Debug.Log("Score " + ScoreManager.Instance.GetCurrentScore() + ", best " + ScoreManager.Instance.GetBestScore()
			+ ", diamonds " + PlayerPrefs.GetInt("Diamonds") + ", lives " + PlayerPrefs.GetInt("lifes"));
	}
}
