/*
 * Checks single rules inside a level by placing falling letters straight onto the player rather
 * than steering to them. The private Text helper reads the letter a falling item shows, and Drop
 * moves items onto the player and then runs one frame so the contact is handled. Most tests hold
 * the player against the left wall so that no letter is caught by chance.
 */
using UnityEngine;
using Xunit;
using static Game;

// The rules that the jobs rest on, grouped by part.
public class RuleTests
{
	/// <summary>
	/// Reads the letter from the text mesh in the item's children.
	/// </summary>
	private static string Text(GameObject letter)
	{
		return letter.transform.GetComponentInChildren<tk2dTextMesh>().ShownText;
	}

	// Puts falling letters where the player is, and lets the next frame find the contact; the
	// player waits by the wall, where no letter falls.
	private static void Drop(params GameObject[] letters)
	{
		foreach (GameObject letter in letters)
			letter.transform.position = Object("Player").transform.position;
		// A wait of 0.016 seconds is about one frame at 60 frames a second.
		Run("wait 0.016");
	}

	[Fact]
	public void LettersOfTheWordAreCaughtOncePerOccurrenceAndWrongOnesAvoidIt()
	{
		Start(("CurrentStage", 1));
		Run("load Level1", "tilt -1", "wait 4.5");
		// Stage 2 of level 1 begins with TREE, so the wrong letters are the alphabet without E, R
		// and T.
		Assert.Equal("ABCDFGHIJKLMNOPQSUVWXYZ", new string(Field<char[]>(Find<LettersManager>("Letters"), "_badCharacters")));
		List<string> words = new List<string>();
		// Gives up after 7200 frames, about two minutes, or stops once four letters are caught.
		for (int frame = 0; frame < 60 * 120 && words.Count < 4; frame++)
		{
			// The first two catches must be E letters, and after that any good letter will do.
			GameObject letter = Items("ItemPositive").FirstOrDefault(l => words.Count >= 2 || Text(l) == "E");
			int caught = Count("sound letter_good");
			if (letter == null)
				Run("wait 0.016");
			else
				Drop(letter);
			if (Count("sound letter_good") > caught)
				words.Add(Find<UILabel>("CurrentWord").text);
			// TREE needs four catches, so word_complete is counted only after the fourth.
			Assert.Equal(words.Count == 4 ? 1 : 0, Count("sound word_complete"));
		}
		// Each E is highlighted on its own, first one and then both.
		Assert.Equal(new[] { "TR[00aeff]E[-]E", "TR[00aeff]E[-][00aeff]E[-]" }, words.Take(2));
		Assert.Equal(4, words.Count);
	}

	[Fact]
	public void PickupsAfterTheWordsLastLetterAreIgnored()
	{
		Start();
		Run("load Level1", "tilt -1", "wait 4.5");
		GameObject[] pair = null;
		for (int frame = 0; frame < 60 * 120 && pair == null; frame++)
		{
			// In the order they fell, so the T is met before the wrong letter.
			List<GameObject> letters = Engine.Objects.Where(l => l.CompareTag("ItemPositive") || l.CompareTag("ItemNegative")).ToList();
			// T is the last letter still missing from CAT.
			GameObject last = letters.FirstOrDefault(l => l.CompareTag("ItemPositive") && Text(l) == "T");
			GameObject wrong = letters.Skip(letters.IndexOf(last) + 1).FirstOrDefault(l => l.CompareTag("ItemNegative"));
			GameObject other = letters.FirstOrDefault(l => l.CompareTag("ItemPositive") && Text(l) != "T");
			if (Count("sound letter_good") == 2 && last != null && wrong != null)
				pair = new[] { last, wrong };
			else if (Count("sound letter_good") < 2 && other != null)
				Drop(other);
			else
				Run("wait 0.016");
		}
		float time = ClockTime();
		Drop(pair);
		// The T completes the word, and the wrong letter dropped in the same frame costs no sound
		// and no time.
		Assert.Equal(1, Count("sound word_complete"));
		Assert.Equal(0, Count("sound letter_bad"));
		Assert.Equal(time, ClockTime());
	}

	[Fact]
	public void WallsAndTheShieldRemoveLettersSilently()
	{
		Start();
		Run("load Level1", "tilt -1", "wait 16");
		// By 16 seconds, letters have faded at the walls and ground without any being caught.
		Assert.NotEqual(0, Count("sound fade"));
		Assert.Equal(0, Count("sound letter_good") + Count("sound letter_bad") + Count("sound pick"));
		Find<PlayerManager>("Player").ActivateShield();
		GameObject wrong = null;
		while (wrong == null)
		{
			Run("wait 0.1");
			wrong = Items("ItemNegative").FirstOrDefault();
		}
		int fading = Count("sound fade");
		float time = ClockTime();
		// Inside the shield, just above the player.
		wrong.transform.position = Object("Player").transform.position + new Vector3(0, 55, 0);
		Run("wait 0.016");
		// A wrong letter inside the shield is removed, plays only the fade sound and costs no
		// time.
		Assert.False(wrong);
		Assert.Equal(fading + 1, Count("sound fade"));
		Assert.Equal(0, Count("sound letter_bad"));
		Assert.Equal(time, ClockTime());
	}

	[Fact]
	public void ResumedStartPutsFinishedStagesSceneryInPlaceAndSavesTheStage()
	{
		Start(("CurrentStage", 2));
		Run("load Level1");
		// Stages 1 and 2 are finished, so their four objects are in place at -100, while the third
		// stage's two wait at -400.
		Assert.All(new[] { "Cat", "Sun", "Tree", "Dog" }, name => Assert.Equal(-100, Object(name).transform.position.y));
		Assert.All(new[] { "Bird", "Fish" }, name => Assert.Equal(-400, Object(name).transform.position.y));
		Run("wait 2");
		Assert.Equal("Stage 3 of 3", Find<UILabel>("StageLabel").text);
		// Starting stage 3 saves its unlock right away.
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked_1_2"));
	}

	[Fact]
	public void QuittingTheLevelCompleteMenuUnlocksTheNextLevel()
	{
		Start();
		Run("load Level2");
		// Show is called directly, so the menu opens without playing through the level.
		Find<LevelCompleteMenu>("LevelCompleteMenu").Show();
		Assert.Equal(1, Count("music level_complete"));
		Assert.Equal(0, PlayerPrefs.GetInt("Unlocked_3_0"));
		Run("click LevelQuit");
		// Quitting unlocks part 0 of level 3 and returns to the main menu.
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked_3_0"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ChoosingAnotherLevelLocksItsPartsAndLockedLevelsTakeNoClick()
	{
		Start(("Unlocked_2_0", 1), ("Unlocked_1_1", 1));
		Run("click PlayButton", "wait 0.5", "click Level1Button", "click Level2Button");
		// Choosing level 2 relocks the second part, because only level 1's second part is
		// unlocked.
		Assert.True(Find<UISprite>("Part2Lock").enabled);
		Run("click Part2Button", "click Level3Button");
		// Neither the locked part nor the locked level 3 loads anything.
		Assert.Equal(0, Application.loadedLevel);
		Run("click Part1Button");
		// Part1 stores the chosen level 2 as CurrentLevel.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void ASecondShieldRestartsItsTimerAndTheMagnetKeepsItsOwn()
	{
		Start();
		Run("load Level1", "tilt -1");
		PlayerManager player = Find<PlayerManager>("Player");
		player.ActivateShield();
		player.ActivateMagnet();
		Run("wait 5");
		player.ActivateShield();
		// At 8.1 seconds the magnet started at 0 is gone, while the shield restarted at 5 seconds
		// is still up.
		Run("wait 3.1");
		Assert.False(Shown("Magnet"));
		Assert.True(Shown("Shield"));
		Run("wait 5");
		// The shield is gone by 13.1 seconds, or 8.1 seconds after its restart.
		Assert.False(Shown("Shield"));
	}
}
