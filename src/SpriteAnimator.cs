/*
 * Controls the UIWidget and all UITweeners on this object together: Play shows the widget and
 * restarts each tween forward, Stop hides and freezes them, and Reset rewinds the tweens and
 * disables them.
 */
using UnityEngine;

public class SpriteAnimator : MonoBehaviour
{
	private UIWidget sprite;
	private UITweener[] tweens;
	
	void Awake()
	{
		this.sprite = this.GetComponent<UIWidget>();
		this.tweens = this.GetComponents<UITweener>();
	}
	
	public void Play(){
        if (this.sprite) this.sprite.enabled = true;
		if(this.tweens != null)
		{
			foreach(UITweener tweener in this.tweens)
			{
				tweener.enabled = true;
				// Rewinding first makes each Play start from the tween's beginning.
				tweener.Reset();
				tweener.Play(true);
			}
		}
	}
	
	public void Stop(){
        if (this.sprite) this.sprite.enabled = false;
		if(this.tweens != null)
		{
			foreach(UITweener tweener in this.tweens)
				tweener.enabled = false;	
		}
	}
	
	public void Reset(){
		if(this.tweens != null)
		{
			foreach(UITweener tweener in this.tweens){
				tweener.Reset();
				tweener.enabled = false;
			}
		}
	}
}
