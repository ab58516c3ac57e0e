/*
 * Drives whole scenes through the static Game helpers: Start seeds player preferences from key and
 * value pairs, Run plays scripted clicks, key presses, tilts, scene loads and waits, and the
 * assertions read scene objects, counted sound and music plays, logged output and PlayerPrefs.
 * Each test starts fresh, so state passes between scenes only through PlayerPrefs. The asserted
 * build indices put the main menu at 0 and the tutorial at 1, and each level at its number plus
 * one.
 */
using UnityEngine;
using Xunit;
using static Game;

// One test for each job of the game, from the main menu as the program starts.
public class JobTests
{
	[Fact]
	public void MainMenuSlidesScreensLoadsScenesAndSendsMessages()
	{
		Start();
		// The half-second wait lets the screen slide finish before positions are checked.
		Run("click PlayButton", "wait 0.5");
		Assert.False(Shown("MainScreen"));
		Assert.Equal(0, Object("LevelsScreen").transform.localPosition.x);
		Run("click LevelsBack", "wait 0.5", "click WebButton", "click Logo", "wait 0.2");
		Assert.True(Shown("MainScreen"));
		Assert.False(Shown("LevelsScreen"));
		// Only two of the four clicks made so far play the click sound.
		Assert.Equal(2, Count("sound click"));
		Assert.Contains("url http://www.gamestudio.example", Output.ToString());
		// The logo click has to lift the logo above 110 within 0.2 seconds.
		Assert.True(Object("Logo").transform.localPosition.y > 110);
		Assert.Equal("Stage {0} of {1}", Localization.Localize("stage"));
		Assert.Equal(60, Application.targetFrameRate);
		Run("click HelpButton");
		// The help button loads index 1, the tutorial scene.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SoundOffSilencesTheLevelsAndSoundOnBringsTheMusicBack()
	{
		Start();
		Run("click SoundCheckbox");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundToggle"));
		Run("load Level1", "wait 5");
		// With the toggle at 0, neither the level music nor the countdown sound plays during the
		// first five seconds.
		Assert.Equal(0, Count("music level1_music") + Count("sound ready_set_go"));
		// Two clicks bring the toggle back to 1, and the level is reloaded to hear it.
		Run("load MainMenu", "click SoundCheckbox", "click SoundCheckbox", "load Level1", "wait 5");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundToggle"));
		Assert.Equal(1, Count("music level1_music"));
	}

	[Fact]
	public void CreditsShowTheNamesAndScrollFasterWhileHeld()
	{
		Start();
		Run("click CreditsButton", "wait 0.5");
		UILabel credits = Find<UILabel>("CreditsText");
		// The label text has to match the whole string exactly.
		Assert.Equal("Game design: Ana Ruiz. Programming: Ben Okafor. Art and sound: Chloe Martin. Thanks for playing!", credits.text);
		float y = credits.transform.position.y;
		Run("wait 1");
		// The last argument is xUnit's decimal precision, so one second of scrolling must come to
		// 50 units once rounded to whole numbers.
		Assert.Equal(y + 50, credits.transform.position.y, 0);
		Run("press mouse");
		y = credits.transform.position.y;
		Run("wait 1", "release mouse");
		// The held second adds 200 units. The 50/60 adds one 60th of a second at the normal 50 per
		// second.
		Assert.Equal(y + 200 + 50 / 60f, credits.transform.position.y, 0);
	}

	[Fact]
	public void LevelChooserOpensWhatProgressUnlockedAndGoesToTheTutorial()
	{
		// Keys read as Unlocked_level_part with parts counted from 0, so these unlock level 2 and
		// the second part of level 1.
		Start(("Unlocked_2_0", 1), ("Unlocked_1_1", 1));
		Run("click PlayButton", "wait 0.5");
		Assert.Equal("button_beach", Find<UISprite>("Level2Button").spriteName);
		Assert.True(Find<UILabel>("Level2Label").enabled);
		// Level 3 has no key, so its button keeps the locked sprite.
		Assert.Equal("button_locked", Find<UISprite>("Level3Button").spriteName);
		Run("click Level1Button", "wait 0.5");
		Assert.False(Find<UISprite>("Part2Lock").enabled);
		Assert.True(Find<UISprite>("Part3Lock").enabled);
		Run("click Part3Button");
		// A locked part loads nothing and leaves the main menu at index 0.
		Assert.Equal(0, Application.loadedLevel);
		Run("click Part2Button");
		// Without SkipTutorial the chosen part goes through the tutorial at index 1 first.
		Assert.Equal(1, Application.loadedLevel);
		// Stages are saved counting from 0, so Part2 is stored as stage 1 of level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentStage"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void TutorialWalksFourScreensAndDontShowAgainSkipsItNextTime()
	{
		Start(("CurrentLevel", 2));
		Run("load Tutorial");
		Assert.Equal("Tilt your device to run left and right.", Find<UILabel>("InstructionLabel").text);
		Run("click Next", "click Next");
		Assert.Equal("tutorial_stage3", Find<Animation>("Tutorial").clip.name);
		Assert.True(Shown("LetterA"));
		Run("click Next");
		// The fourth screen shows the word with its caught letter wrapped in a colour tag.
		Assert.Equal("WO[00aeff]R[-]D", Find<UILabel>("CurrentWord").text);
		Assert.False(Shown("Next"));
		Run("click DontShowAgain");
		// Skipping goes straight to the saved level 2, which is index 3.
		Assert.Equal(3, Application.loadedLevel);
		Run("load MainMenu", "click PlayButton", "wait 0.5", "click Level1Button", "click Part1Button");
		// After DontShowAgain, Part1 skips the tutorial and loads level 1 at index 2.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartsWithReadySetGoMusicStageAndFirstWord()
	{
		Start();
		Run("load Level1", "wait 1");
		// One second in, the countdown has played but the music has not started.
		Assert.Equal(1, Count("sound ready_set_go"));
		Assert.Equal(0, Count("music level1_music"));
		Run("wait 1");
		Assert.Equal(1, Count("music level1_music"));
		Assert.Equal("Stage 1 of 3", Find<UILabel>("StageLabel").text);
		// The word stays empty until 4.5 seconds after the load.
		Assert.Equal("", Find<UILabel>("CurrentWord").text);
		Run("wait 2.5");
		Assert.Equal("CAT", Find<UILabel>("CurrentWord").text);
		Assert.NotEmpty(Items("ItemPositive", "ItemNegative"));
		// The first word's 15 seconds grow the clock's total to fit.
		Assert.Equal(75, Find<RadialClock>("Clock").TotalTime);
	}

	[Fact]
	public void CaughtWordsRevealTheirSceneryAndLeadToTheNextStage()
	{
		Start();
		Run("load Level1");
		CatchWords(1);
		// A caught letter is shown wrapped in a colour tag inside the current word.
		Assert.Contains("[00aeff]C[-]", Find<UILabel>("CurrentWord").text);
		Run("wait 2.5");
		// The finished word's scenery drops to -100 (checked to one decimal), while the next
		// word's scenery waits at -400.
		Assert.Equal(-100, Object("Cat").transform.position.y, 1);
		Assert.Equal(-400, Object("Sun").transform.position.y);
		Assert.Equal("SUN", Find<UILabel>("CurrentWord").text);
		// The next part is unlocked only once the whole stage is finished.
		Assert.Equal(0, PlayerPrefs.GetInt("Unlocked_1_1"));
		Chase(() => Count("sound word_complete") == 2, 120, "ItemPositive");
		Run("wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentStage"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked_1_1"));
		Assert.Equal("Stage 2 of 3", Find<UILabel>("StageLabel").text);
	}

	[Fact]
	public void WrongLetterTakesThreeSecondsOffTheClock()
	{
		Start();
		Run("load Level1", "wait 4.5");
		float before = 0;
		Chase(() =>
		{
			if (Count("sound letter_bad") == 0)
				before = ClockTime();
			return Count("sound letter_bad") > 0;
		}, 60, "ItemNegative");
		// The lambda keeps updating before until the bad sound is counted, so it holds the clock
		// reading from just before the hit.
		Assert.Equal(before - 3, ClockTime());
		Assert.Equal("clock_remove_time", Find<Animation>("Clock").clip.name);
		Assert.True(Shown("TimeLost(Clone)"));
	}

	[Fact]
	public void PowerupsAddTimeRaiseTheShieldAndTheMagnetPullsGoodLettersIn()
	{
		Start();
		Run("load Level1", "wait 4.5");
		Dictionary<string, bool> effects = new Dictionary<string, bool>();
		float before = 0;
		Find<PickableItemsSpawner>("Powerups").OnItemPicked += (item, other) =>
		{
			if (other.CompareTag("Player"))
				effects[item.tag] = item.tag == "PowerupTime" ? ClockTime() == before + 15 && Shown("TimeWon(Clone)") : Shown(item.tag.Substring(7));
		};
		bool pulled = false;
		Chase(() =>
		{
			before = ClockTime();
			// A kinematic good letter is taken as the one the magnet holds.
			GameObject letter = Items("ItemPositive").FirstOrDefault(l => l.GetComponent<Rigidbody>().isKinematic);
			if (letter != null && !pulled)
			{
				// Standing still, the player gets the letter the magnet took.
				int caught = Count("sound letter_good");
				Run("tilt 0", "wait 1.5");
				// Unity's bool conversion of a destroyed object is false, so this asserts the
				// letter was removed.
				Assert.False(letter);
				pulled = Count("sound letter_good") == caught + 1;
			}
			// Ends only when all three powerups have been seen and one magnet pull has been
			// counted as a catch.
			return effects.Count == 3 && pulled;
		}, 300, "PowerupTime", "PowerupShield", "PowerupMagnet");
		Assert.All(effects.Values, Assert.True);
	}

	[Fact]
	public void ClockRunsOutOnceIntoGameOverAndRetryStartsAgain()
	{
		Start();
		int timeOver = 0;
		Run("load Level1");
		Find<RadialClock>("Clock").OnTimeOver += () => timeOver++;
		// Holding to the wall catches nothing, so the clock runs down untouched.
		Run("tilt -1", "wait 79");
		// Game over must not appear before 79 seconds, but must appear by 82.
		Assert.False(Shown("GameOverMenu"));
		Run("wait 3");
		Assert.True(Shown("GameOverMenu"));
		Assert.Equal(1, Count("music game_over"));
		Assert.Equal(0, Time.timeScale);
		// The handler fires once, although frames keep running after the clock reaches 0.
		Assert.Equal(1, timeOver);
		// The clock stops at 0 and does not go below it.
		Assert.Equal(0, ClockTime());
		Run("click Retry");
		// Retry reloads level 1 at index 2 and must also restore the time scale.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("GameOverMenu"));
	}

	[Fact]
	public void PlayerRunsJumpsOnceMoreInTheAirAndTheViewFollows()
	{
		Start();
		Run("load Level1", "tilt 1", "wait 1");
		Transform player = Object("Player").transform;
		// One second of full tilt moves the player to 400, compared in whole units.
		Assert.Equal(400, player.position.x, 0);
		Assert.Equal("run", Find<tk2dAnimatedSprite>("Player").CurrentClip.name);
		Assert.Equal(player.position.x, Object("PlayerShadow").transform.position.x);
		Assert.True(Object("Main Camera").transform.position.x > 100);
		Assert.True(Object("Hills").transform.position.x > 0);
		// Space jumps, UpArrow jumps again in the air, and the mouse click is a third try that
		// plays no sound.
		Run("tilt 0", "press Space", "wait 0.3", "release Space", "press UpArrow", "wait 0.1", "release UpArrow", "press mouse", "release mouse");
		Assert.True(player.position.y > -80);
		Assert.Equal(1, Count("sound jump"));
		Assert.Equal(1, Count("sound double_jump"));
		Assert.True(Object("PlayerShadow").transform.localScale.x < 1);
		Run("wait 2");
		// Two seconds later the player is back on the ground at -120.
		Assert.Equal(-120, player.position.y, 1);
		Assert.True(Find<CharacterController>("Player").isGrounded);
		Assert.NotEqual(-200, Object("Cloud1").transform.position.x);
	}

	[Fact]
	public void PauseStopsTheGameUntilResumedAndRetryOrQuitLeave()
	{
		Start();
		// The 1.1-second wait lets the pause menu finish opening before the clock is read.
		Run("load Level1", "tilt -1", "wait 6", "click PauseButton", "wait 1.1");
		float time = ClockTime();
		Run("click PauseButton", "wait 3");
		// Three seconds of waiting while paused leave the clock unchanged.
		Assert.Equal(time, ClockTime());
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("music stopped"));
		// Paused, the pause button starts no second pause.
		Assert.False(Find<Animation>("PauseMenu").isPlaying);
		Run("click Resume", "wait 1");
		// One second after resuming, the clock has lost exactly one second.
		Assert.Equal(time - 1, ClockTime());
		// Resuming restarts the level music, which counts as its second play.
		Assert.Equal(2, Count("music level1_music"));
		Run("click PauseButton", "wait 1.1", "click PauseRetry");
		Assert.Equal(1, Time.timeScale);
		// Retry from the pause menu restores the time scale and reloads level 1 at index 2.
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 6", "click PauseButton", "wait 1.1", "click PauseQuit");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LastLevelEndsInTheGameCompleteMenuWhoseNextLevelIsTheFirst()
	{
		// Saved as the third and last stage of the last level, counting from 0.
		Start(("CurrentLevel", 3), ("CurrentStage", 2));
		Run("load Level3");
		CatchWords(2);
		Run("wait 7.5");
		Assert.True(Shown("GameCompleteMenu"));
		Assert.False(Shown("LevelCompleteMenu"));
		Assert.Equal(1, Count("music game_complete"));
		Assert.False(Shown("Player"));
		Run("click PlayAgain");
		// Play again after the last level loads level 1 at index 2.
		Assert.Equal(2, Application.loadedLevel);
		// Saved before the next level's stage starts, so quitting during its splash keeps it.
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked_1_0"));
	}

	[Fact]
	public void VoiceGuideSaysTheWordAndEachCaughtLetter()
	{
		Start();
		Run("load Level1");
		CatchWords(1);
		Run("wait 1");
		// The word sound is counted twice, while each letter sound is counted once.
		Assert.Equal(2, Count("sound cat"));
		Assert.All(new[] { "C", "A", "T" }, letter => Assert.Equal(1, Count("sound " + letter)));
	}

	[Fact]
	public void DevelopmentBuildClearsPreferencesAndShowsThePlayersPosition()
	{
		// The static flag is reset in finally so later tests run without it.
		Scenes.DebugBuild = true;
		try
		{
			Start(("SkipTutorial", 1));
			// In a development build the preset preference is cleared at start.
			Assert.Equal(0, PlayerPrefs.GetInt("SkipTutorial"));
			Run("load Level1", "show");
			Assert.Contains("gui (10, 10) x - 0", Output.ToString());
			// The show command logs the player's x and y as text drawn at (10, 10) and (10, 20).
			Assert.Contains("gui (10, 20) y - -120", Output.ToString());
		}
		finally
		{
			Scenes.DebugBuild = false;
		}
	}
}
