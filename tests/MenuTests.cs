/*
 * The tests walk from the splash screen into the menu, then through the shop and into a game. A
 * character's purchase and selection are kept in a PlayerPrefs key named after it, holding
 * "SELECTED" or "DESELECTED", and the chosen name is kept under "SELECTEDPLAYER".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Find matches the exact name of an active object; a missing one leaves null, and calling
	/// GetComponent on it throws.
	/// </summary>
	static CharacterSelect Character(string name) { return GameObject.Find(name).GetComponent<CharacterSelect>(); }

	/// <summary>
	/// This is the price colour expected when the diamonds do not cover a character, built from
	/// 0–255 channel values scaled to 0–1.
	/// </summary>
	static readonly Color Grey = new Color(183.0f / 255.0f, 184.0f / 255.0f, 183.0f / 255.0f);

	[Fact]
	public void SplashFadesFromOneSecondAndLoadsTheMenuAtTwo()
	{
		Host.Boot();
		SystemInfo.deviceModel = "Watch 360";
		Screen.orientation = ScreenOrientation.Portrait;
		Host.Run(0.9f);
		SpriteRenderer logo = GameObject.Find("logo").GetComponent<SpriteRenderer>();
		// A model name containing "360" in portrait sets the flag before the first second has
		// passed. The logo is still fully opaque at 0.9 s.
		Assert.Equal(1, PlayerPrefs.GetInt("ismoto360"));
		Assert.Equal(1f, logo.color.a);
		Host.Run(0.5f);
		Assert.True(logo.color.a < 1f);
		Assert.Equal(0, Application.loadedLevel);
		// The fade is under way at 1.4 s on the splash level, and at 2.1 s the menu (level 1) is
		// loaded.
		Host.Run(0.7f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TapLoadsTheMenuAtOnceAndLandscapeLeftSetsNoFlag()
	{
		Host.Boot();
		SystemInfo.deviceModel = "Watch 360";
		Host.Tap(Host.Center);
		Assert.Equal(1, Application.loadedLevel);
		// The orientation is left at the stub's default, LandscapeLeft, so the flag key is never
		// written.
		Assert.False(PlayerPrefs.HasKey("ismoto360"));
	}

	[Fact]
	public void MenuShowsTheDiamondsAndPlayLoadsTheGame()
	{
		Session.Menu(250);
		foreach (Text diamonds in MainMenuManager.Instance.diamondsTexts) Assert.Equal("250", diamonds.text);
		MainMenuManager.Instance.Play();
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(GameManager.Instance != null);
	}

	[Fact]
	public void ShopBuysWhatTheDiamondsCoverAndKeepsOneCharacterSelected()
	{
		Session.Menu(150);
		CharacterSelect pilot = Character("Pilot"), robot = Character("Robot"), alien = Character("Alien");
		Assert.Equal("SELECTED", PlayerPrefs.GetString("Pilot"));
		Assert.Equal("Pilot", PlayerPrefs.GetString("SELECTEDPLAYER"));

		// The Robot costs 100 of the 150 diamonds, leaving 50. Buying it deselects the Pilot,
		// which then shows "Own".
		robot.SelectMe();
		Assert.Equal(50, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("50", MainMenuManager.Instance.diamondsTexts[1].text);
		Assert.Equal("Robot", PlayerPrefs.GetString("SELECTEDPLAYER"));
		Assert.True(robot.selectedImage.gameObject.activeSelf);
		Assert.Equal("DESELECTED", PlayerPrefs.GetString("Pilot"));
		Assert.False(pilot.selectedImage.gameObject.activeSelf);
		Assert.Equal("Own", pilot.priceText.text);

		// 50 diamonds cannot cover the Alien's 500, so nothing changes and its price turns grey.
		alien.SelectMe();
		Assert.Equal(50, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("Robot", PlayerPrefs.GetString("SELECTEDPLAYER"));
		Assert.Equal("500", alien.priceText.text);
		Assert.Equal(Grey, alien.priceText.color);

		// Selecting an owned character costs nothing and deselects the Robot.
		pilot.SelectMe();
		Assert.Equal(50, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("Pilot", PlayerPrefs.GetString("SELECTEDPLAYER"));
		Assert.Equal("DESELECTED", PlayerPrefs.GetString("Robot"));
	}

	[Fact]
	public void TheCharacterBoughtIsTheOneThatFlies()
	{
		Session.Menu(150);
		Character("Robot").SelectMe();
		MainMenuManager.Instance.Play();
		Host.Run(0.5f);
		GameObject player = GameObject.Find("Player");
		// Index 1 of the manager's player list is expected to be the Robot, and the unchosen
		// characters are gone.
		Assert.Same(GameManager.Instance.allPlayersList[1], player);
		Assert.True(GameObject.Find("Pilot") == null && GameObject.Find("Alien") == null);
		Assert.True(GameManager.Instance.isGameStarted);
		Assert.Equal(7.5f, player.GetComponent<Rigidbody2D>().velocity.x);
		GameManager.Instance.GoToMainMenu();
		// The selection must still be stored after the menu loads one frame later.
		Host.Run(Host.Frame);
		Assert.Equal("Robot", PlayerPrefs.GetString("SELECTEDPLAYER"));
	}
}
