// Stand-in for 2D Toolkit's text mesh and animated sprite, written from this game's callers:
// a text mesh shows its text once committed; a sprite plays clips by name and flips.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	public string ShownText { get; private set; }

	public void Commit()
	{
		ShownText = text;
	}
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dAnimatedSprite : MonoBehaviour
{
	public tk2dSpriteAnimationClip CurrentClip;

	public void Play(string name)
	{
		CurrentClip = new tk2dSpriteAnimationClip { name = name };
	}

	public void FlipX()
	{
		transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}
}
