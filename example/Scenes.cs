// The game's scenes, as Unity would load them: every component of src/, wired as its code
// expects, with blank placeholders for the art (a sprite is only its name).
using UnityEngine;

/// <summary>
/// Each builder creates a scene's objects from scratch through the helpers below, and Register
/// binds the builders to scene names.
/// </summary>
public static class Scenes
{
	// A development build also carries DebugClearPlayerPrefs and DebugPosition.
	public static bool DebugBuild;

	/// <summary>
	/// Indexed as [level - 1][stage][word]: three levels of three stages with two words each. Each
	/// word also names a scenery sprite and a voice clip in Level.
	/// </summary>
	private static readonly string[][][] LevelWords =
	{
		new[] { new[] { "CAT", "SUN" }, new[] { "TREE", "DOG" }, new[] { "BIRD", "FISH" } },
		new[] { new[] { "SEA", "SAND" }, new[] { "SHIP", "CRAB" }, new[] { "WAVE", "SHELL" } },
		new[] { new[] { "CAR", "BUS" }, new[] { "ROAD", "PARK" }, new[] { "TOWER", "BRIDGE" } },
	};

	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("Tutorial", Tutorial);
		for (int level = 1; level <= 3; level++)
		{
			// A per-iteration copy: a lambda capturing the loop variable itself would see 4 once
			// the loop ends, so every level would build level 4.
			int number = level;
			Engine.AddScene("Level" + level, () => Level(number));
		}

		// Layer 2 holds areas that meet nothing; wrong letters are on 11; the shield (12) meets
		// only them, and the magnet (13) only good letters and power-ups (0).
		for (int layer = 0; layer < 32; layer++)
		{
			Physics.IgnoreLayerCollision(2, layer);
			Physics.IgnoreLayerCollision(12, layer, layer != 11);
			Physics.IgnoreLayerCollision(13, layer, layer != 0);
		}
	}

	/// <summary>
	/// The parent is set before the local position, so x and y are relative to the parent;
	/// Part2Lock at (40, 0) sits 40 to the right of Part2Button.
	/// </summary>
	private static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	private static UILabel Label(string name, string text, float x, float y, GameObject parent = null)
	{
		UILabel label = Obj(name, x, y, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	private static UISprite Sprite(string name, float x, float y, GameObject parent = null)
	{
		UISprite sprite = Obj(name, x, y, parent).AddComponent<UISprite>();
		// The sprite name defaults to the object's name in lower case, so "LetterA" shows
		// "lettera"; callers that need another name overwrite it afterwards.
		sprite.spriteName = name.ToLowerInvariant();
		return sprite;
	}

	private static UIButton Button(string name, string text, float x, float y, GameObject parent = null)
	{
		// A button is a label with a UIButton, so the show command prints its text and [button],
		// and click finds it by its name.
		return Label(name, text, x, y, parent).gameObject.AddComponent<UIButton>();
	}

	/// <summary>
	/// Boxes are flat (depth 0); solid unless trigger is set. T covers both plain colliders and the
	/// player's CharacterController.
	/// </summary>
	private static T Box<T>(GameObject go, float width, float height, bool trigger = false) where T : Collider, new()
	{
		T box = go.AddComponent<T>();
		box.size = new Vector3(width, height, 0);
		box.isTrigger = trigger;
		return box;
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip(name);
	}

	private static void Animate(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.clips = clips.Select(c => new AnimationClip(c, 1)).ToArray();
		// The first name given becomes the default clip.
		animation.clip = animation.clips[0];
	}

	/// <summary>
	/// Returns the component unchanged, so a builder can register a template and keep using its
	/// result in one expression.
	/// </summary>
	private static T Prefab<T>(T component) where T : Component
	{
		Engine.Prefab(component.gameObject);
		return component;
	}

	/// <summary>
	/// Every scene starts with this shared settings object.
	/// </summary>
	private static void Settings()
	{
		GameObject settings = Obj("Settings", 0, 0);
		settings.AddComponent<GameSettings>();
		settings.AddComponent<ResetTimeScale>();
		settings.AddComponent<ResetHOTween>();
	}

	private static MenuScreen Screen(string name, bool shown)
	{
		GameObject go = Obj(name, 0, 0);
		// Deactivated before its components are added; only the main screen starts shown, and
		// click and show ignore objects on hidden screens.
		go.SetActive(shown);
		return go.AddComponent<MenuScreen>();
	}

	private static UIButton ScreenButton(string name, string text, float x, float y, MenuScreen screen, MenuScreen next, bool forward = true)
	{
		UIButton button = Button(name, text, x, y, screen.gameObject);
		MenuScreenNavigator navigator = button.gameObject.AddComponent<MenuScreenNavigator>();
		navigator.NextScreen = next;
		// Back buttons pass forward as false.
		navigator.Forward = forward;
		button.gameObject.AddComponent<SoundButton>().Clip = Clip("click");
		return button;
	}

	private static void MainMenu()
	{
		Settings();
		if (DebugBuild)
			Obj("DebugClearPlayerPrefs", 0, 0).AddComponent<DebugClearPlayerPrefs>();
		Obj("Localization", 0, 0).AddComponent<LocalizationHelper>().Language = "English";
		Obj("MenuMusic", 0, 0).AddComponent<PlaySound>().Clip = Clip("menu_music");

		MenuScreen main = Screen("MainScreen", true);
		MenuScreen levels = Screen("LevelsScreen", false);
		MenuScreen credits = Screen("CreditsScreen", false);

		Label("Title", "Catch the word", 0, 170, main.gameObject).gameObject.AddComponent<FontOverride>();
		UISprite logo = Sprite("Logo", 0, 110, main.gameObject);
		// The UIButton makes the logo clickable. The tweener starts disabled, so the logo stays at
		// y 110, which equals From, until it is played; when played, it rises 15 units in 0.3 s.
		logo.gameObject.AddComponent<UIButton>();
		UITweener wobble = logo.gameObject.AddComponent<UITweener>();
		wobble.From = new Vector3(0, 110, 0);
		wobble.To = new Vector3(0, 125, 0);
		wobble.Duration = 0.3f;
		wobble.enabled = false;
		logo.gameObject.AddComponent<SpriteAnimator>();
		SendMessageToGameObjectButton logoClick = logo.gameObject.AddComponent<SendMessageToGameObjectButton>();
		logoClick.TheGameObject = logo.gameObject;
		// Clicking the logo sends "Play" to the logo itself.
		logoClick.TheMessage = "Play";

		ScreenButton("PlayButton", "Play", 0, 40, main, levels);
		GameObject creditsButton = ScreenButton("CreditsButton", "Credits", 0, -10, main, credits).gameObject;
		UIButton help = Button("HelpButton", "How to play", 0, -60, main.gameObject);
		help.gameObject.AddComponent<LoadSceneOnClick>().SceneName = "Tutorial";
		help.gameObject.AddComponent<SoundButton>().Clip = Clip("click");
		GameObject sound = Sprite("SoundCheckbox", -250, -170, main.gameObject).gameObject;
		// The checkbox starts checked and sends OnActivate to this object at its start and on each
		// click, where ToggleMusicButton sits beside it.
		sound.AddComponent<UICheckbox>();
		sound.AddComponent<ToggleMusicButton>();
		Button("WebButton", "More games", 250, -170, main.gameObject).gameObject.AddComponent<WebLinkButton>();

		LevelChooserMenu chooser = levels.gameObject.AddComponent<LevelChooserMenu>();
		// Level 1 is a plain button; levels 2 and 3 are built locked, and the out arguments fill
		// the chooser's button and label fields directly.
		chooser.Level1Button = Button("Level1Button", "Forest", -200, 80, levels.gameObject);
		chooser.Level2ButtonBg = LockedLevel("Level2", "Beach", 0, levels.gameObject, out chooser.Level2Button, out chooser.Level2Label);
		chooser.Level3ButtonBg = LockedLevel("Level3", "City", 200, levels.gameObject, out chooser.Level3Button, out chooser.Level3Label);
		chooser.Part1Button = Button("Part1Button", "Part 1", 0, 0, levels.gameObject);
		chooser.Part2Button = Button("Part2Button", "Part 2", 0, -50, levels.gameObject);
		chooser.Part3Button = Button("Part3Button", "Part 3", 0, -100, levels.gameObject);
		chooser.Part2Lock = Sprite("Part2Lock", 40, 0, chooser.Part2Button.gameObject);
		chooser.Part3Lock = Sprite("Part3Lock", 40, 0, chooser.Part3Button.gameObject);
		// The lock sprites replace their default names "part2lock" and "part3lock".
		chooser.Part2Lock.spriteName = chooser.Part3Lock.spriteName = "lock";
		ScreenButton("LevelsBack", "Back", -250, -170, levels, main, false);

		// The credits label starts empty, 200 below the centre.
		UILabel creditsText = Label("CreditsText", "", 0, -200, credits.gameObject);
		CreditsList names = creditsText.gameObject.AddComponent<CreditsList>();
		names.TargetLabel = creditsText;
		names.NamesList = new[] { "Ana Ruiz", "Ben Okafor", "Chloe Martin" };
		names.LocalizationString = "credits";
		CreditsScroller scroller = creditsText.gameObject.AddComponent<CreditsScroller>();
		scroller.MaxY = 250;
		scroller.MinY = -250;
		ScreenButton("CreditsBack", "Back", -250, -170, credits, main, false);
		// Sent after the navigator has shown the credits, so the scroller starts from its place.
		SendMessageToGameObjectButton scroll = creditsButton.AddComponent<SendMessageToGameObjectButton>();
		scroll.TheGameObject = creditsText.gameObject;
		scroll.TheMessage = "StartScroll";
	}

	// A level button whose background and hidden label LevelChooserMenu changes once unlocked.
	private static UISprite LockedLevel(string name, string text, float x, GameObject parent, out UIButton button, out UILabel label)
	{
		// Placed at y 80, in line with Level1Button.
		UISprite background = Sprite(name + "Button", x, 80, parent);
		background.spriteName = "button_locked";
		button = background.gameObject.AddComponent<UIButton>();
		label = Label(name + "Label", text, 0, -30, background.gameObject);
		// Disabled, so the show command skips the level's name while it is locked.
		label.enabled = false;
		return background;
	}

	private static void Tutorial()
	{
		Settings();
		GameObject go = Obj("Tutorial", 0, 0);
		Animate(go, "tutorial_stage1", "tutorial_stage2", "tutorial_stage3");
		TutorialManager tutorial = go.AddComponent<TutorialManager>();
		tutorial.InstructionLabel = Label("InstructionLabel", "", 0, 150);
		tutorial.Player = Sprite("TutorialPlayer", 0, -100).gameObject;
		tutorial.iPhoneImage = Sprite("Phone", -150, 0).gameObject;
		tutorial.FingerTap = Sprite("FingerTap", 150, 0).gameObject;
		tutorial.PlayerIdle = Sprite("PlayerIdle", -50, -100).gameObject;
		tutorial.PlayerJump = Sprite("PlayerJump", 50, -50).gameObject;
		tutorial.RadialClock = Sprite("TutorialClock", -250, 170).gameObject;
		tutorial.LetterA = Sprite("LetterA", -100, 50).gameObject;
		tutorial.LetterA.AddComponent<HoverBehavior>().hoverRadius = 5;
		tutorial.LetterR = Sprite("LetterR", 100, 50).gameObject;
		tutorial.LetterR.AddComponent<HoverBehavior>().hoverRadius = 5;
		tutorial.SpaceKey = Sprite("SpaceKey", 0, -150).gameObject;
		tutorial.ArrowsKeys = Sprite("ArrowsKeys", 100, -150).gameObject;
		tutorial.CurrentWord = Label("CurrentWord", "WORD", 0, 100);
		tutorial.NextButton = Button("Next", "Next", 250, -170);
		// Next and Play sit at the same place.
		tutorial.PlayButton = Button("TutorialPlay", "Play", 250, -170);
		tutorial.DontShowAgainButton = Button("DontShowAgain", "Don't show again", 0, -170);
		tutorial.TutorialTips = new[] { "tutorial_1", "tutorial_2", "tutorial_3", "tutorial_4" };
	}

	// The world is 900 wide and 400 high, floored at y -150; the camera shows 600 by 400.
	private static void Level(int number)
	{
		Settings();
		GameObject world = Obj("CameraBounds", 0, 0);
		// Layer 2, so this trigger meets nothing and only gives the camera its limits.
		world.layer = 2;
		Collider bounds = Box<Collider>(world, 900, 400, true);
		// Ground centred at -175 and 50 high has its top at -150, the floor; walls centred at ±475
		// and 50 wide have their inner faces at ±450, the world's edges.
		foreach ((string name, float x, float y, float width, float height) in new[] { ("Ground", 0f, -175f, 900f, 50f), ("LeftWall", -475f, 0f, 50f, 400f), ("RightWall", 475f, 0f, 50f, 400f) })
			Box<Collider>(Obj(name, x, y), width, height).tag = "Wall";

		// A 60-high body centred at -120 has its bottom at -150, standing on the ground.
		GameObject player = Obj("Player", 0, -120);
		player.tag = "Player";
		Box<CharacterController>(player, 40, 60);
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.JumpAudioClip = Clip("jump");
		movement.DoubleJumpAudioClip = Clip("double_jump");
		player.AddComponent<tk2dAnimatedSprite>().Play("idle");
		player.AddComponent<PlayerAnimation>();
		PlayerManager playerManager = player.AddComponent<PlayerManager>();
		// The shield is a 90-square on layer 12 and the magnet a 300-square on layer 13. Both are
		// children of the player, so they follow it, and both start inactive.
		playerManager.Shield = PowerupEffect("Shield", 12, 90, player);
		playerManager.Magnet = PowerupEffect("Magnet", 13, 300, player);
		if (DebugBuild)
			player.AddComponent<DebugPosition>();
		PlayerShadow shadow = Sprite("PlayerShadow", 0, -150).gameObject.AddComponent<PlayerShadow>();
		shadow.Player = player.transform;
		shadow.PlayerMaxY = 60;
		// PlayerMinY matches the player's starting height.
		shadow.PlayerMinY = -120;
		shadow.ShadowMaxScale = new Vector3(0.8f, 0.8f, 1);
		shadow.ShadowMinScale = new Vector3(0.2f, 0.2f, 0);

		GameObject cameraObject = Obj("Main Camera", 0, 0);
		cameraObject.tag = "MainCamera";
		cameraObject.transform.localPosition = new Vector3(0, 0, -100);
		// orthographicSize is half the view's height, so 200 shows the full 400 of the world's
		// height.
		cameraObject.AddComponent<Camera>().orthographicSize = 200;
		SmoothCameraFollow2D follow = cameraObject.AddComponent<SmoothCameraFollow2D>();
		follow.cameraBoundaries = bounds;
		follow.target = player.transform;

		GameObject sky = Obj("Sky", 0, 150);
		sky.layer = 2;
		// The sky trigger spans y 100 to 200, across the whole 900 width, on layer 2.
		Collider skyArea = Box<Collider>(sky, 900, 100, true);
		for (int i = 0; i < 2; i++)
		{
			// Cloud1 starts at (-200, 140) and Cloud2 at (200, 160).
			Cloud cloud = Sprite("Cloud" + (i + 1), -200 + 400 * i, 140 + 20 * i).gameObject.AddComponent<Cloud>();
			cloud.BoundsArea = skyArea;
			cloud.MinSpeed = 10;
			cloud.MaxSpeed = 30;
		}
		foreach ((string name, float z) in new[] { ("Hills", 50f), ("Mountains", 200f) })
		{
			GameObject backdrop = Sprite(name, 0, -60).gameObject;
			// Set again with its depth, since Sprite places everything at z 0; the hills are at 50
			// and the mountains at 200, behind the play plane.
			backdrop.transform.localPosition = new Vector3(0, -60, z);
			backdrop.AddComponent<ParallaxMovement>();
		}

		// A single puff template serves as the destroy animation for letters and power-ups alike.
		TimeLost puff = Prefab(Sprite("Puff", 0, 0).gameObject.AddComponent<TimeLost>());
		// The letter keeps the default layer 0, which the magnet meets.
		PickableItem letter = Item("Letter", "ItemPositive", puff.gameObject);
		letter.gameObject.AddComponent<Rigidbody>();
		Obj("Text", 0, 0, letter.gameObject).AddComponent<tk2dTextMesh>();
		// Registered after its Text child is added, so the template carries the text mesh.
		Prefab(letter);

		WordIndicator wordIndicator = Obj("WordIndicator", 0, 170).AddComponent<WordIndicator>();
		wordIndicator.CurrentWord = Label("CurrentWord", "", 0, 0, wordIndicator.gameObject);
		wordIndicator.Splash = Label("WordSplash", "", 0, -170, wordIndicator.gameObject);

		GameObject lettersArea = Obj("Letters", 0, 170);
		lettersArea.layer = 2;
		// 760 wide, spanning x -380 to 380, inside the walls' inner faces at ±450.
		Box<Collider>(lettersArea, 760, 40, true);
		LettersManager letters = lettersArea.AddComponent<LettersManager>();
		letters.items = new[] { letter };
		letters.spawnOnStart = true;
		letters.spawnTime = 1.5f;
		letters.spawnTimeVariation = 0.5f;
		letters.WordIndicator = wordIndicator;
		letters.PositiveLetterAudioClip = Clip("letter_good");
		letters.NegativeLetterAudioClip = Clip("letter_bad");
		letters.WordCompleteAudioClip = Clip("word_complete");
		letters.Player = player.transform;

		GameObject powerupsArea = Obj("Powerups", 0, -80);
		powerupsArea.layer = 2;
		// Spans y -110 to -50, above the floor at -150.
		Box<Collider>(powerupsArea, 760, 60, true);
		PickableItemsSpawner powerups = powerupsArea.AddComponent<PickableItemsSpawner>();
		powerups.items = new[] { "PowerupTime", "PowerupShield", "PowerupMagnet" }.Select(tag =>
		{
			PickableItem powerup = Item(tag, tag, puff.gameObject);
			// Each power-up shows a sprite named after its lower-case tag, such as
			// "powerupshield".
			powerup.gameObject.AddComponent<UISprite>().spriteName = tag.ToLowerInvariant();
			powerup.gameObject.AddComponent<HoverBehavior>().hoverRadius = 5;
			return Prefab(powerup);
		}).ToArray();
		powerups.spawnTime = 4;
		powerups.spawnTimeVariation = 2;

		GameObject clock = Obj("Clock", -250, 170);
		Animate(clock, "clock_add_time", "clock_remove_time");
		RadialClock radialClock = clock.AddComponent<RadialClock>();
		// The fill sprite is a child of the clock, at its centre.
		radialClock.clockFilledSprite = Sprite("ClockFill", 0, 0, clock);

		GameObject stage = Obj("StageIndicator", 0, 0);
		stage.AddComponent<UIPanel>();
		StageIndicator stageIndicator = stage.AddComponent<StageIndicator>();
		stageIndicator.currentStage = Label("StageLabel", "", 220, 170, stage);
		stageIndicator.splash = Label("StageSplash", "", 0, 40, stage);
		stageIndicator.StageText = "stage";
		stageIndicator.SplashText = "stage_splash";

		GameObject prepare = Obj("PrepareSplash", 0, 40);
		prepare.AddComponent<UIPanel>();
		PrepareSplash prepareSplash = prepare.AddComponent<PrepareSplash>();
		prepareSplash.readyLabel = Label("Ready", "Ready", 0, 0, prepare);
		prepareSplash.setLabel = Label("Set", "Set", 0, 0, prepare);
		// The three labels share one spot.
		prepareSplash.goLabel = Label("Go", "Go!", 0, 0, prepare);
		prepareSplash.Clip = Clip("ready_set_go");

		// The pause button sits outside the pause menu, so it is not part of the menu object;
		// PauseMenu receives it below.
		UIButton pauseButton = Button("PauseButton", "Pause", 270, 170);
		GameObject pause = Menu("PauseMenu", "Paused", "pause_menu");
		PauseMenu pauseMenu = pause.AddComponent<PauseMenu>();
		pauseMenu.ResumeButton = Button("Resume", "Resume", 0, 0, pause);
		pauseMenu.RetryButton = Button("PauseRetry", "Retry", 0, -50, pause);
		pauseMenu.QuitButton = Button("PauseQuit", "Quit", 0, -100, pause);
		pauseMenu.PauseButton = pauseButton;

		GameObject gameOver = Menu("GameOverMenu", "Time is up", "game_over");
		GameOverMenu gameOverMenu = gameOver.AddComponent<GameOverMenu>();
		gameOverMenu.RetryButton = Button("Retry", "Retry", 0, -50, gameOver);
		gameOverMenu.QuitButton = Button("Quit", "Quit", 0, -100, gameOver);
		gameOverMenu.Sound = Clip("game_over");

		GameManager game = Obj("GameManager", 0, 0).AddComponent<GameManager>();
		// Both end menus use the same animation; only their titles, buttons and sounds differ.
		game.LevelCompleteMenu = EndMenu("LevelCompleteMenu", "Level complete", "NextLevel", "Next level", "LevelQuit", "level_complete");
		game.GameCompleteMenu = EndMenu("GameCompleteMenu", "You caught every word", "PlayAgain", "Play again", "GameQuit", "game_complete");
		game.PlayerManager = playerManager;
		game.LettersManager = letters;
		game.PowerupsSpawner = powerups;
		game.PrepareSplash = prepareSplash;
		game.RadialClock = radialClock;
		game.GameOverMenu = gameOverMenu;
		game.StageIndicator = stageIndicator;
		// Level 2 plays "level2_music".
		game.LevelMusic = Clip("level" + number + "_music");
		game.TimeLost = Prefab(Label("TimeLost", "-3", 0, 0).gameObject.AddComponent<TimeLost>()).gameObject;
		// The +15 label uses the same TimeLost component as the -3 label.
		game.TimeWon = Prefab(Label("TimeWon", "+15", 0, 0).gameObject.AddComponent<TimeLost>()).gameObject;
		game.CurrentLevel = number;
		string[][] stages = LevelWords[number - 1];
		// Shared across all stages, so the six words of a level take x = -375, -225, -75, 75, 225
		// and 375 at y -100; "CAT" becomes the object "Cat" with the sprite "cat".
		int scenery = 0;
		game.Stages = stages.Select(words => new StageData
		{
			Words = words.Select(word => new WordData
			{
				Word = word,
				GObjects = new[] { Sprite(word[0] + word.Substring(1).ToLowerInvariant(), -375 + 150 * scenery++, -100).gameObject },
			}).ToArray(),
		}).ToArray();

		VoiceGuideManager voiceGuide = game.gameObject.AddComponent<VoiceGuideManager>();
		voiceGuide.LettersManager = letters;
		// 26 clips named "A" to "Z", in alphabetical order.
		voiceGuide.Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select(c => Clip(c.ToString())).ToArray();
		// Flattened in stage order and lower-cased: level 1 gives cat, sun, tree, dog, bird and
		// fish.
		voiceGuide.Words = stages.SelectMany(words => words).Select(word => Clip(word.ToLowerInvariant())).ToArray();
	}

	private static GameObject PowerupEffect(string tag, int layer, float size, GameObject player)
	{
		// Centred on the player; the tag, such as "Shield", is also the object's name.
		GameObject go = Sprite(tag, 0, 0, player).gameObject;
		go.tag = tag;
		go.layer = layer;
		Box<Collider>(go, size, size, true);
		go.SetActive(false);
		return go;
	}

	private static PickableItem Item(string name, string tag, GameObject destroyAnimation)
	{
		GameObject go = Obj(name, 0, 0);
		go.tag = tag;
		// A 30-square trigger on the default layer.
		Box<Collider>(go, 30, 30, true);
		PickableItem item = go.AddComponent<PickableItem>();
		item.destroyAnimation = destroyAnimation;
		item.DestroyWithAnimationAudioClip = Clip("pick");
		item.DestroyWithoutAnimationAudioClip = Clip("fade");
		return item;
	}

	private static GameObject Menu(string name, string title, string animation)
	{
		// The title label is itself the menu's root, 60 above the centre.
		GameObject go = Label(name, title, 0, 60).gameObject;
		go.AddComponent<UIPanel>();
		Animate(go, animation);
		return go;
	}

	private static LevelCompleteMenu EndMenu(string name, string title, string next, string nextText, string quit, string sound)
	{
		// Every end menu plays "level_complete"; the sound argument only picks the audio clip.
		GameObject go = Menu(name, title, "level_complete");
		LevelCompleteMenu menu = go.AddComponent<LevelCompleteMenu>();
		menu.NextLevelButton = Button(next, nextText, 0, -50, go);
		menu.QuitButton = Button(quit, "Quit", 0, -100, go);
		menu.Sound = Clip(sound);
		return menu;
	}
}
