using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Shows the word to catch, marks its caught letters, and plays the new-word splash and the
/// word-completed animation, raising an event when each ends.
/// </summary>
public class WordIndicator : MonoBehaviour
{
	public delegate void AnimEndedHandler();
	public event AnimEndedHandler OnNewWordSplashAnimEnded;
	public event AnimEndedHandler OnWordCompletedAnimEnded;

	public UILabel CurrentWord;
	public UILabel Splash;

	public float ANIM_DURATION = 1;

	private string _word;
	private bool[] _caught;

	public void StartNewWord(string word)
	{
		_word = word;
		_caught = new bool[word.Length];
		CurrentWord.text = word;

		// The splash grows while it fades in over the first half and out over the second.
		Splash.enabled = true;
		Splash.text = word;
		Splash.transform.localScale = new Vector3(1, 1, 1);
		Splash.alpha = 0;

		Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(OnNewWordSplashAnimEnd)));

		mySequence.Insert(0, HOTween.To(Splash.transform, ANIM_DURATION, new TweenParms().Prop("localScale", new Vector3(3, 3, 3))));
		mySequence.Insert(0, HOTween.To(Splash, ANIM_DURATION / 2, new TweenParms().Prop("alpha", 1)));
		mySequence.Insert(ANIM_DURATION / 2, HOTween.To(Splash, ANIM_DURATION / 2, new TweenParms().Prop("alpha", 0)));

		mySequence.Play();
	}

	/// <summary>
	/// Marks the first unmarked occurrence of the letter with NGUI colour markup, for example
	/// "WO[00aeff]R[-]D" once R is caught.
	/// </summary>
	public void ActivateLetter(char letter)
	{
		int index = 0;
		while (index < _word.Length && (_word[index] != letter || _caught[index]))
			index++;

		if (index < _word.Length)
			_caught[index] = true;

		string text = string.Empty;
		for (int i = 0; i < _word.Length; i++)
			text += _caught[i] ? "[00aeff]" + _word[i] + "[-]" : _word[i].ToString();

		CurrentWord.text = text;
	}

	public void PlayWordCompletedAnim()
	{
		// The word swells and settles back.
		Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(OnWordCompletedAnimEnd)));

		mySequence.Append(HOTween.To(CurrentWord.transform, ANIM_DURATION / 2, new TweenParms().Prop("localScale", new Vector3(1.5f, 1.5f, 1.5f))));
		mySequence.Append(HOTween.To(CurrentWord.transform, ANIM_DURATION / 2, new TweenParms().Prop("localScale", new Vector3(1, 1, 1))));

		mySequence.Play();
	}

	void OnNewWordSplashAnimEnd()
	{
		Splash.enabled = false;

		if (OnNewWordSplashAnimEnded != null)
			OnNewWordSplashAnimEnded();
	}

	void OnWordCompletedAnimEnd()
	{
		if (OnWordCompletedAnimEnded != null)
			OnWordCompletedAnimEnded();
	}
}
