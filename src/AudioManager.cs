using UnityEngine;

/// <summary>
/// Plays sounds through AudioController, and mutes or unmutes everything, saving the choice as
/// "SoundToggle" for the levels and the tutorial to read.
/// </summary>
public static class AudioManager
{
	public static void PlaySound(string name)
	{
		AudioController.Play(name);
	}

	public static void MuteEverything()
	{
		SetSoundToggle(0);
	}

	public static void UnMuteEverything()
	{
		SetSoundToggle(1);
	}

	private static void SetSoundToggle(int soundOn)
	{
		AudioController.SetGlobalVolume(soundOn);
		PlayerPrefs.SetInt("SoundToggle", soundOn);
		PlayerPrefs.Save();
	}
}
