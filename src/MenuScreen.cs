/*
 * Slides a menu screen in or out horizontally with a HOTween sequence. It raises OnFadingIn or
 * OnFadingOut as the slide starts, and OnShow or OnHide when it completes. FadeIn activates the
 * object first; FadeOut deactivates it at the end.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MenuScreen : MonoBehaviour
{
	public delegate void ScreenTransitionHandler(MenuScreen screen);
	public event ScreenTransitionHandler OnShow;
	public event ScreenTransitionHandler OnHide;
	
	public event ScreenTransitionHandler OnFadingOut;
	public event ScreenTransitionHandler OnFadingIn;
	
	private const float SCREEN_OFFSET = 1400F;
	private const float TRANSITION_DURATION = 0.45f;
		
	public void FadeIn(bool forward)
	{
		gameObject.SetActive(true);
	
		// A forward entry starts 1400 units to the right and slides to x 0; a backward entry
		// starts at -1400.
		transform.localPosition = new Vector3((forward)?SCREEN_OFFSET:-SCREEN_OFFSET, 0, transform.localPosition.z);
		
		Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(FinalizeFadeIn)));
        
        mySequence.Append(HOTween.To(gameObject.transform, TRANSITION_DURATION, new TweenParms().Prop("localPosition", new Vector3(0, 0, gameObject.transform.localPosition.z))));
            
        mySequence.Play();
        
        if(OnFadingIn != null)
			OnFadingIn(this);
	}
	
	public void FadeOut(bool forward)
	{
		Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(FinalizeFadeOut)));
			
		// A forward exit goes to -1400, the side opposite a forward entry, so paired calls move
		// both screens the same way.
		mySequence.Append(HOTween.To(gameObject.transform, TRANSITION_DURATION, new TweenParms().Prop("localPosition", new Vector3((forward)?-SCREEN_OFFSET:SCREEN_OFFSET, 0, gameObject.transform.localPosition.z))));
			            
        mySequence.Play();
        
        if(OnFadingOut != null)
			OnFadingOut(this);
	}

	private void FinalizeFadeIn()
	{
		if(OnShow != null)
			OnShow(this);
	}
	
	private void FinalizeFadeOut()
	{
		if(OnHide != null)
			OnHide(this);
		
		// Deactivated only after OnHide handlers have run.
		gameObject.SetActive(false);
	}

}
