/*
 * On click, plays the assigned clip by name through AudioManager, if one is set.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
	public AudioClip Clip;
	
	void OnClick()
	{
		if(Clip != null)
		{
            AudioManager.PlaySound(Clip.name);
		}
	}
}
