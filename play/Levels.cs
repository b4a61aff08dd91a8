// The engine's part that the game's scenes play: the three levels in build order, each built in code from GameObjects
// named as the scripts expect them, with the components and the inspector references that the scripts use. Prefabs
// stay out of the level. Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	// The shop's characters, in the order of GameManager.allPlayersList; the first is free and starts selected.
	public static readonly string[] Characters = { "Pilot", "Robot", "Alien" };
	public static readonly int[] Prices = { 0, 100, 500 };

	public static void Register()
	{
		Engine.RegisterLevel(0, "Splash", BuildSplash);
		Engine.RegisterLevel(1, "MainMenu", BuildMainMenu);
		Engine.RegisterLevel(2, "Game", BuildGame);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static TextMesh Label(string name, Transform parent, string text)
	{
		GameObject g = Make(name, parent);
		TextMesh label = g.AddComponent<TextMesh>();
		label.text = text;
		g.AddComponent<Renderer>();
		g.AddComponent<ontopofbackground>();
		return label;
	}

	public static void BuildSplash()
	{
		GameObject logo = Make("logo");
		logo.AddComponent<SpriteRenderer>().sprite = new Sprite();
		logo.AddComponent<loadmainscene>();
		TeensySocialManager social = Make("TeensySocialManager").AddComponent<TeensySocialManager>();
		string[] skus = { "removeads", "diamonds100", "diamonds500", "diamonds1000", "diamonds5000", "lives15" };
		social.InappItems = new InappItem[skus.Length];
		for (int i = 0; i < skus.Length; i++) social.InappItems[i] = new InappItem { itemSKU = skus[i] };
		string[] achievements = { "10 Gameovers", "20 Gameovers", "30 Gameovers", "40 Gameovers", "50 Gameovers", "Combo 5x", "Combo 10x", "Combo 15x", "Combo 20x" };
		social.achievements = new TeensyAchievement[achievements.Length];
		for (int i = 0; i < achievements.Length; i++)
		{
			string id = "achievement_" + achievements[i].Replace(' ', '_').ToLowerInvariant();
			social.achievements[i] = new TeensyAchievement { Name = achievements[i], androidID = id, iOSID = id, points = "10" };
		}
		Make("AnalyticsHandler").AddComponent<AnalyticsHandler>();
	}

	public static void BuildMainMenu()
	{
		MainMenuManager menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
		menu.diamondsTexts = new[] { Add<Text>("diamonds", null), Add<Text>("shop_diamonds", null) };
		Make("CharacterShopManager").AddComponent<CharacterShopManager>();
		Make("IAPManager").AddComponent<IAPManager>();
		for (int i = 0; i < Characters.Length; i++)
		{
			GameObject g = Make(Characters[i], null, i * 3f);
			CharacterSelect character = g.AddComponent<CharacterSelect>();
			character.myPrice = Prices[i];
			character.myState = i == 0 ? CharacterSelect.State.SELECTED : CharacterSelect.State.DEFAULT;
			character.defaultImage = Add<Image>("default", g.transform);
			character.selectedImage = Add<Image>("selected", g.transform);
			character.diamondImage = Add<Image>("diamond", g.transform);
			character.priceText = Add<Text>("price", g.transform);
			character.selectedText = Add<Text>("selectedText", g.transform);
		}
	}

	public static void BuildGame()
	{
		// First, so that the characters not selected are hidden before they wake.
		GameManager game = Make("GameManager").AddComponent<GameManager>();
		LifeManager lives = Make("LifeManager").AddComponent<LifeManager>();
		ScoreManager score = Make("ScoreManager").AddComponent<ScoreManager>();
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.effectsSource = sound.gameObject.AddComponent<AudioSource>();
		Make("PowerupManager").AddComponent<PowerupManager>();
		Make("AdsManager").AddComponent<AdsManager>();

		GameObject cam = Make("Main Camera", null, 4.5f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<followtheplayer>();
		Transform view = cam.transform;

		// The UI and what moves with the view are children of the camera.
		game.maingameUI = Make("maingameUI", view);
		score.scoreText = Label("score", game.maingameUI.transform, "0").gameObject.AddComponent<scorescript>();
		Text comboText = Add<Text>("comboText", game.maingameUI.transform);
		Image slowBar = Add<Image>("slowProgressBar", game.maingameUI.transform);
		game.pausegameUI = Make("pausegameUI", view);
		game.gameoverUI = Make("gameoverUI", view);
		game.simplePanel = Make("simplePanel", game.gameoverUI.transform);
		GameObject replay = Make("replay_button", game.simplePanel.transform, 0f, -2f);
		replay.AddComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 1f);
		replay.AddComponent<checkfortap>();
		game.notEnoughLivesPanel = Make("notEnoughLivesPanel", game.gameoverUI.transform);
		game.currentScore = Add<Text>("currentScore", game.gameoverUI.transform);
		score.gameoverBoard = Add<gameoverscript>("gameoverboard", game.gameoverUI.transform);
		Label("highscore", score.gameoverBoard.transform, "");
		Label("Score", score.gameoverBoard.transform, "");
		game.bestScore = Add<Text>("bestScore", view);
		lives.lifeText = Add<Text>("lives", view);
		GameObject playButton = Make("play_button", view);
		playButton.AddComponent<SpriteRenderer>().sprite = new Sprite();
		playButton.AddComponent<BoxCollider>().size = new Vector3(4f, 2f, 1f);
		playButton.AddComponent<checkfortap>();
		GameObject tutorial = Make("tutorial", view, 0f, -2.5f);
		tutorial.AddComponent<SpriteRenderer>().sprite = new Sprite();
		tutorial.AddComponent<starttutorialscript>().playbutton = playButton.transform;
		Transform spawnPlace = Make("obstaclespawnplace", view, 14f).transform;
		Transform arrow = Make("arrow", view, 8f).transform;
		arrow.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
		arrow.gameObject.AddComponent<arrowscript>();
		Transform moonPos = Make("moonPos", view, 14f, 3f).transform;

		Transform circle = Prefab("circle", "Untagged", 0, null);
		circle.gameObject.AddComponent<circlescript>();
		GameObject popup = Prefab("diamonPlus", "Untagged", 0, null).gameObject;
		popup.AddComponent<TextMesh>();
		popup.AddComponent<DiamonPlus>();

		game.allPlayersList = new GameObject[Characters.Length];
		for (int i = 0; i < Characters.Length; i++)
		{
			GameObject p = Make(Characters[i]);
			p.tag = "Player";
			p.layer = 9;
			p.AddComponent<SpriteRenderer>().sprite = new Sprite();
			p.AddComponent<Rigidbody2D>();
			p.AddComponent<Collider2D>();
			p.AddComponent<Animator>();
			p.AddComponent<ontopofbackground>();
			charactercontrolscript control = p.AddComponent<charactercontrolscript>();
			control.fastvel = 7.5f;
			control.slowvel = 4f;
			control.heatontop = Make("heatontop", p.transform, -0.5f).transform;
			control.particlesofplayer = Make("particles", p.transform, -0.5f).transform;
			control.shield = Make("shield", p.transform);
			control.shield.AddComponent<SpriteRenderer>().sprite = new Sprite();
			control.circletrans = circle;
			control.diamonPlus = popup;
			control.comboText = comboText;
			control.slowProgressBar = slowBar;
			control.lessDangerObtacle = new AudioClip();
			control.deathSound = new AudioClip();
			game.allPlayersList[i] = p;
		}

		GameObject background = Make("Background");
		background.AddComponent<parallaxing>();
		Layer("bg", background, parralaxlayer.BackgroundType.BG, 0.9f, -10f, 0f, 30f);
		Layer("bg2", background, parralaxlayer.BackgroundType.BG, 0.9f, 20f, 0f, 30f);
		parralaxlayer hills1 = Layer("hills_1", background, parralaxlayer.BackgroundType.HILLS, 0.5f, -10f, -2f, 30f);
		parralaxlayer hills2 = Layer("hills_2", background, parralaxlayer.BackgroundType.HILLS, 0.5f, 20f, -2f, 30f);
		hills1.transform1 = hills2.transform1 = hills1.transform;
		hills1.transform2 = hills2.transform2 = hills2.transform;
		foreach (string border in new[] { "lowerborder", "upperborder" })
		{
			float y = border == "lowerborder" ? -4.5f : 4.5f;
			parralaxlayer.BackgroundType type = border == "lowerborder" ? parralaxlayer.BackgroundType.LOWERBORDER : parralaxlayer.BackgroundType.UPPERBORDER;
			Layer(border, background, type, 0f, -5f, y, 15f).gameObject.AddComponent<Collider2D>();
			Layer(border + "_1", background, type, 0f, 10f, y, 15f).gameObject.AddComponent<Collider2D>();
		}
		parralaxlayer moon = Layer("Moon", background, parralaxlayer.BackgroundType.Moon, 0.95f, 10f, 3f, 0f);
		moon.moonPos = moonPos;
		removeifbehindcamera moonReturn = moon.gameObject.AddComponent<removeifbehindcamera>();
		moonReturn.isMoon = true;
		moonReturn.moonPos = moonPos;

		obstaclespawningscrpit spawner = Make("obstaclespawner").AddComponent<obstaclespawningscrpit>();
		spawner.arrow = arrow;
		spawner.obstaclespawnplace = spawnPlace;
		spawner.obstacle1 = Prefab("obstacle1", "moredangerousobstacle", 8, false);
		spawner.obstacle2 = Prefab("obstacle2", "moredangerousobstacle", 8, false);
		spawner.obstacle3 = Prefab("obstacle3", "moredangerousobstacle", 8, false);
		spawner.obstacle4 = Prefab("obstacle4", "moredangerousobstacle", 8, false);
		spawner.lava = Prefab("lava", "moredangerousobstacle", 8, false);
		spawner.lava.position = new Vector3(0f, -4f, 0f);
		spawner.smallob1 = Prefab("smallob1", "lessdangerousobstacle", 8, false);
		spawner.smallob1.gameObject.AddComponent<Rigidbody2D>();
		spawner.smallob1.gameObject.AddComponent<randomspeedatstart>();
		spawner.ring = Prefab("ring", "Ring", 0, true);
		spawner.goldenRing = Prefab("goldenRing", "GoldenRing", 0, true);
		PowerupManager.PowerupType[] kinds = (PowerupManager.PowerupType[])System.Enum.GetValues(typeof(PowerupManager.PowerupType));
		spawner.powerups = new Transform[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			Transform powerup = Prefab("powerup_" + kinds[i].ToString().ToLowerInvariant(), "Powerup", 0, false);
			powerup.gameObject.AddComponent<Rigidbody2D>();
			powerup.gameObject.AddComponent<randomspeedatstart>().isPowerup = true;
			powerup.gameObject.AddComponent<Powerup>().type = kinds[i];
			spawner.powerups[i] = powerup;
		}
	}

	// A background piece with a child "end" at its far edge, where its partner jumps to.
	static parralaxlayer Layer(string name, GameObject background, parralaxlayer.BackgroundType type, float factor, float x, float y, float width)
	{
		GameObject g = Make(name, background.transform, x, y);
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		parralaxlayer layer = g.AddComponent<parralaxlayer>();
		layer.myType = type;
		layer.parallaxFactor = factor;
		if (width > 0f) layer.end = Make("end", g.transform, width).transform;
		return layer;
	}

	// Out of the level: Instantiate copies it. trigger null: no collider.
	static Transform Prefab(string name, string tag, int layer, bool? trigger)
	{
		GameObject g = new GameObject(name) { tag = tag, layer = layer };
		Engine.MakePrefab(g);
		if (trigger == null) return g.transform;
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		g.AddComponent<Collider2D>().isTrigger = trigger.Value;
		g.AddComponent<removeifbehindcamera>();
		return g.transform;
	}
}
