/*
 * Drives rounds of play through Session and Host and checks them from the player's side: the play
 * and replay buttons, dragging to steer, the slow bar, hits with each kind of obstacle, the
 * shield, ring chains and powerups. Each test starts from Session.Game, which boots, sets the
 * diamond count to zero and spends half a second in the level, so counts such as diamonds start
 * from known values. A destroyed Unity object compares equal to null, which is how the tests check
 * that something was removed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Forward speed the tests expect in velx when nothing slows or speeds the player; other speeds
	/// are asserted as offsets from it, e.g. 7.5 + 4.25 = 11.75 while dragging right and down.
	/// </summary>
	const float Fast = 7.5f;

	[Fact]
	public void PlayButtonStartsAndTheTutorialGoesAndReplayReloads()
	{
		GameObject player = Session.Game();
		GameObject tutorial = GameObject.Find("tutorial");
		// The tap must remove the play button and set isGameStarted at once, with no frame run in
		// between.
		Host.TapOn(GameObject.Find("play_button"));
		Assert.True(GameObject.Find("play_button") == null);
		Assert.True(GameManager.Instance.isGameStarted);
		Host.Run(0.1f);
		// After 0.1 s the tutorial sprite has begun to fade, and by 3.1 s it has been destroyed.
		Assert.True(tutorial.GetComponent<SpriteRenderer>().color.a < 1f);
		Host.Run(3f);
		Assert.True(tutorial == null);

		Session.Hit(player, Session.Spawner.obstacle1);
		Host.Run(1f);
		// Kept so that, after the replay tap, the old manager can be seen destroyed and a new one
		// found in its place that is not in game over.
		GameManager before = GameManager.Instance;
		Host.TapOn(GameObject.Find("replay_button"));
		Assert.True(before == null);
		Assert.False(GameManager.Instance.isGameOver);
	}

	[Fact]
	public void DragSteersAndHoldingLeftFillsTheSlowBarUntilItTurnsRed()
	{
		GameObject player = Session.Game();
		charactercontrolscript control = player.GetComponent<charactercontrolscript>();
		Host.Press(Host.Center);
		Host.Run(Host.Frame);
		// Moving the pressed pointer 200 px up gives, two frames later, vely 2 and an upward tilt
		// between 1 and 89 degrees.
		Input.mousePosition = Host.Center + new Vector3(0f, 200f, 0f);
		Host.Run(2 * Host.Frame);
		Assert.Equal(2f, control.vely);
		Assert.InRange(player.transform.rotation.eulerAngles.z, 1f, 89f);

		Input.mousePosition = Host.Center + new Vector3(100f, -200f, 0f);
		Host.Run(0.5f);
		Assert.Equal(-2f, control.vely);
		Assert.Equal(Fast + 4.25f, control.velx);
		// A downward tilt reads as 271 to 359 because eulerAngles reports angles in the range 0 to
		// 360.
		Assert.InRange(player.transform.rotation.eulerAngles.z, 271f, 359f);

		Input.mousePosition = Host.Center + new Vector3(-100f, 0f, 0f);
		Host.Run(1f);
		Assert.Equal(Fast - 2f, control.velx);
		// Holding left for one second slows velx to Fast - 2 and fills the slow bar to between 0.1
		// and 0.3.
		Assert.InRange(control.slowProgressBar.fillAmount, 0.1f, 0.3f);
		Host.Run(4.5f);
		Assert.Equal(Color.white, control.slowProgressBar.color);
		Input.mousePosition = Host.Center + new Vector3(100f, 0f, 0f);
		Host.Run(1f);
		Assert.InRange(control.slowProgressBar.fillAmount, 0.75f, 0.85f);
		Input.mousePosition = Host.Center + new Vector3(-100f, 0f, 0f);
		Host.Run(1.5f);
		Assert.Equal(Color.white, control.slowProgressBar.color);
		Host.Run(1f);
		// Another second of holding left turns the bar red, and from then on the left drag no
		// longer slows the player: velx reads Fast + 2.75.
		Assert.Equal(Color.red, control.slowProgressBar.color);
		Assert.Equal(Fast + 2.75f, control.velx);

		Host.Release();
		Host.Run(1f);
		// Releasing restores Fast, and the bar keeps its fill instead of emptying within that
		// second.
		Assert.Equal(Fast, control.velx);
		Assert.InRange(control.slowProgressBar.fillAmount, 0.75f, 0.85f);

		// Button 1 is the right mouse button; holding it slows velx by 2.75, and letting go
		// restores Fast on the next frame.
		Input.SetMouseButton(1, true);
		Host.Run(0.2f);
		Assert.Equal(Fast - 2.75f, control.velx);
		Input.SetMouseButton(1, false);
		Host.Run(Host.Frame);
		Assert.Equal(Fast, control.velx);
	}

	[Fact]
	public void LessDangerousObstacleSlowsForThreeSecondsAndASecondHitEndsTheGame()
	{
		GameObject player = Session.Game();
		charactercontrolscript control = player.GetComponent<charactercontrolscript>();
		GameObject rock = Session.Hit(player, Session.Spawner.smallob1);
		Assert.True(rock == null);
		Assert.Equal(control.slowvel, control.velx);
		// The slowdown from a less dangerous obstacle lasts three seconds, after which velx is
		// back to Fast.
		Host.Run(3f);
		Assert.Equal(Fast, control.velx);

		Session.Hit(player, Session.Spawner.smallob1);
		Host.Run(2f);
		Assert.False(GameManager.Instance.isGameOver);
		// This hit comes 2 s after the previous one, inside its 3 s slowdown, unlike the previous
		// hit, which came after recovery; it ends the game and deactivates the player.
		Session.Hit(player, Session.Spawner.smallob1);
		Assert.True(GameManager.Instance.isGameOver);
		Assert.False(player.activeSelf);
	}

	[Fact]
	public void MoreDangerousOrUntaggedThingsEndTheGameWithAHitCircleAndPowerupsDoNot()
	{
		GameObject player = Session.Game();
		Session.Hit(player, Session.Spawner.powerups[(int)PowerupManager.PowerupType.COMBO25X]);
		Assert.False(GameManager.Instance.isGameOver);
		Session.Hit(player, Session.Spawner.obstacle3);
		Assert.True(GameManager.Instance.isGameOver);
		// The game-ending hit leaves exactly one hit circle in the scene.
		Assert.Single(Object.FindObjectsOfType<circlescript>());

		// After Restart the player and the lower border are looked up again by name rather than
		// reusing the earlier references.
		GameManager.Instance.Restart();
		Host.Run(0.5f);
		Host.Contact(GameObject.Find("Player"), GameObject.Find("lowerborder"));
		Assert.True(GameManager.Instance.isGameOver);
	}

	[Fact]
	public void ShieldTakesOneHitRemovesALessDangerousObstacleAndEndsHalfASecondLater()
	{
		GameObject player = Session.Game();
		charactercontrolscript control = player.GetComponent<charactercontrolscript>();
		Session.Hit(player, Session.Spawner.powerups[(int)PowerupManager.PowerupType.SHIELD]);
		Assert.True(control.shield.activeSelf);
		GameObject rock = Session.Hit(player, Session.Spawner.smallob1);
		// With the shield up, the obstacle is destroyed without any slowdown; the shield object
		// hides at once, but isShieldPowerup stays true for about another half second.
		Assert.True(rock == null);
		Assert.Equal(Fast, control.velx);
		Assert.False(control.shield.activeSelf);
		Assert.True(PowerupManager.Instance.isShieldPowerup);
		Host.Run(0.6f);
		Assert.False(PowerupManager.Instance.isShieldPowerup);
		Session.Hit(player, Session.Spawner.obstacle1);
		Assert.True(GameManager.Instance.isGameOver);
	}

	[Fact]
	public void ChainedRingsAddDiamondsFromTheTenthAndAGoldenRingShowsPlusOne()
	{
		GameObject player = Session.Game();
		Text combo = player.GetComponent<charactercontrolscript>().comboText;
		// Captures console output so that the achievement line can be searched for.
		System.IO.StringWriter log = Session.Log();
		// Fifteen rings 0.1 s apart form one chain; starting from zero diamonds, the chain yields
		// 5 diamonds and the text Combo 5x.
		for (int i = 0; i < 15; i++)
		{
			Session.Hit(player, Session.Spawner.ring);
			Host.Run(0.1f);
		}
		Assert.Equal(5, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("Combo 5x", combo.text);
		Assert.True(combo.gameObject.activeSelf);
		Assert.Contains("Achievement achievement_combo_5x: 100%", log.ToString());
		// Waiting 0.5 s breaks the chain, so the next ring hides the combo text.
		Host.Run(0.5f);
		Session.Hit(player, Session.Spawner.ring);
		Assert.False(combo.gameObject.activeSelf);

		Session.Hit(player, Session.Spawner.goldenRing);
		// The golden ring adds one diamond, taking the count from 5 to 6, and shows a +1 popup
		// that is gone within 1.1 s.
		Assert.Equal(6, PlayerPrefs.GetInt("Diamonds"));
		DiamonPlus popup = Object.FindObjectOfType<DiamonPlus>();
		Assert.Equal("+1", popup.GetComponent<TextMesh>().text);
		Host.Run(1.1f);
		Assert.True(popup == null);
	}

	[Fact]
	public void PowerupsSpawnDriftingAndTheTimedOnesEndByThemselves()
	{
		GameObject player = Session.Game();
		Host.Run(6f);
		// Six seconds in, a powerup has spawned and drifts horizontally only, at between 0.01 and
		// 1.5 units per second.
		Vector2 drift = Object.FindObjectOfType<Powerup>().GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(0f, drift.y);
		Assert.InRange(System.Math.Abs(drift.x), 0.01f, 1.5f);

		PowerupManager powerups = PowerupManager.Instance;
		charactercontrolscript control = player.GetComponent<charactercontrolscript>();
		foreach (PowerupManager.PowerupType kind in new[] { PowerupManager.PowerupType.GHOST, PowerupManager.PowerupType.COMBO25X, PowerupManager.PowerupType.COMBO50X, PowerupManager.PowerupType.DASH })
		{
			Session.Hit(player, Session.Spawner.powerups[(int)kind]);
		}
		Assert.True(powerups.isComboPowerup25x && powerups.isComboPowerup50x && powerups.isDashPowerup);
		// Ghost is checked through layers 9 and 8 ignoring each other; dash doubles velx, and lava
		// does not end the game while these powerups are active.
		Assert.True(Physics2D.GetIgnoreLayerCollision(9, 8));
		Assert.Equal(2 * Fast, control.velx);
		Session.Hit(player, Session.Spawner.lava);
		Assert.False(GameManager.Instance.isGameOver);

		// After powerupTime, every timed powerup has ended: the flags are clear, collision between
		// the layers returns, the collider is no longer a trigger and velx is back to Fast.
		Host.Run(powerups.powerupTime);
		Assert.False(powerups.isComboPowerup25x || powerups.isComboPowerup50x || powerups.isDashPowerup);
		Assert.False(Physics2D.GetIgnoreLayerCollision(9, 8));
		Assert.False(player.GetComponent<Collider2D>().isTrigger);
		Assert.Equal(Fast, control.velx);
	}
}
