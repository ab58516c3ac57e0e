/*
 * Helpers for xunit tests that play the game through Host. Start resets preferences, volume, music
 * and tilt, routes the engine log into a fresh StringWriter, then starts the host. Run feeds text
 * commands and fails the test once the log holds "exception", which Engine.Call writes for any
 * error thrown inside a behaviour. The other helpers read that log, find objects by name or tag,
 * and read private fields by reflection. Chase and CatchWords steer the player frame by frame to
 * play a stage.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's host as a player types its commands, with preferences of its own.
public static class Game
{
	public static StringWriter Output;

	public static void Start(params (string Key, int Value)[] prefs)
	{
		// Changing Path makes PlayerPrefs reload from that file, and DeleteAll then empties the
		// loaded values. Each test therefore starts with only the given prefs, even if an earlier
		// test saved to the same file.
		PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "wordgame-tests.prefs");
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		AudioController.SetGlobalVolume(1);
		AudioController.EnableMusic(true);
		Input.acceleration = Vector3.zero;
		// A new writer per Start means Count and the exception check see only this test's log.
		Engine.Out = Output = new StringWriter();
		Host.Start();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
		// The log accumulates, so one logged exception fails this and every later Run of the test.
		Assert.DoesNotContain("exception", Output.ToString());
	}

	public static int Count(string line)
	{
		// Counts whole lines only; for example, each played word_complete clip logs one "sound
		// word_complete" line.
		return Output.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	public static GameObject Object(string name)
	{
		return Engine.Objects.First(go => go.name == name);
	}

	public static T Find<T>(string name) where T : Component
	{
		return Object(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return Engine.Objects.Any(go => go.name == name && go.activeInHierarchy);
	}

	public static T Field<T>(object target, string name)
	{
		// Only non-public fields are looked up, so a missing or public field name gives null and
		// throws.
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	public static float ClockTime()
	{
		return Field<float>(Find<RadialClock>("Clock"), "_currentTime");
	}

	public static GameObject[] Items(params string[] tags)
	{
		// Sorted by ascending y, so the first item is the lowest.
		return Engine.Objects.Where(go => go.activeInHierarchy && tags.Contains(go.tag)).OrderBy(go => go.transform.position.y).ToArray();
	}

	// Tilts the player under the lowest item with one of the tags, a frame at a time, until done.
	public static void Chase(Func<bool> done, float seconds, params string[] tags)
	{
		Transform player = Object("Player").transform;
		bool jumping = false;
		// Each step waits about one 1/60 s frame, so seconds * 60 bounds the steps; for example,
		// 90 seconds allows 5400.
		for (int frame = 0; frame < seconds * 60 && !done(); frame++)
		{
			GameObject item = Items(tags).FirstOrDefault();
			float dx = item == null ? 0 : item.transform.position.x - player.position.x;
			// Jumps only when the item is within 20 units sideways and more than 20 units above
			// the player.
			bool jump = item != null && Math.Abs(dx) < 20 && item.transform.position.y > player.position.y + 20;
			// Press and release go out only on a change, because Input reports a key as down for
			// just one frame.
			if (jump != jumping)
				Run((jump ? "press" : "release") + " Space");
			jumping = jump;
			// The tilt scales with the gap and is clamped to ±1; for example, a dx of 20 gives 0.5
			// and a dx of 60 gives 1.
			Run("tilt " + Math.Clamp(dx / 40, -1, 1).ToString(CultureInfo.InvariantCulture), "wait 0.016");
		}
		Run("tilt 0", "release Space");
		// Fails the test when the time ran out before done held.
		Assert.True(done());
	}

	// From the level's start, catches the words of the stage until the given count is complete.
	public static void CatchWords(int words)
	{
		Run("wait 4.5");
		// Allows 90 seconds of play per word; the 4.5 s wait lets the level start first.
		Chase(() => Count("sound word_complete") >= words, 90 * words, "ItemPositive");
	}
}
