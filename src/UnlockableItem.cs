/*
 * Stores the object's placed position, then moves it down to minus twice the camera's orthographic
 * size; Activate snaps it back, while AnimateIn eases its height back over two seconds.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class UnlockableItem : MonoBehaviour
{
	private Vector3 _finalPos;

	void Awake()
	{
		_finalPos = transform.position;
		transform.position = new Vector3(_finalPos.x, -Camera.main.orthographicSize*2, _finalPos.z);
	}

	public void Activate()
	{
		transform.position = _finalPos;
	}

	public void AnimateIn()
	{
		HOTween.To (transform, 2f, new TweenParms()
		           						.Prop("position", new PlugVector3Y(_finalPos.y))
		                                .Ease(EaseType.EaseOutSine));
	}

}
