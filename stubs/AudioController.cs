// Stand-in for the audio toolkit's AudioController, written from this game's callers: it prints
// each sound and music it plays, nothing while the global volume is 0, and no music while music
// is disabled.
using UnityEngine;

public static class AudioController
{
	private static string _music;
	private static bool _musicEnabled = true;

	public static void Play(string audioID)
	{
		Play(audioID, 1, 0, 0);
	}

	// This game plays every sound at once and from its start.
	public static void Play(string audioID, float volume, float delay, float startTime)
	{
		if (Engine.Volume * volume > 0)
			Engine.Log("sound " + audioID);
	}

	public static void PlayMusic(string audioID)
	{
		_music = audioID;
		if (_musicEnabled && Engine.Volume > 0)
			Engine.Log("music " + audioID);
	}

	public static void SetGlobalVolume(float volume)
	{
		Engine.Volume = volume;
	}

	// Disabling stops the music; enabling plays it again.
	public static void EnableMusic(bool enable)
	{
		_musicEnabled = enable;
		if (enable && _music != null)
			PlayMusic(_music);
		else if (!enable && Engine.Volume > 0)
			Engine.Log("music stopped");
	}
}
