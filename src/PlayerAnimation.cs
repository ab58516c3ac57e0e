/*
 * Chooses the player's sprite animation from PlayerMovement's velocity on the same object: flip
 * first when the horizontal direction reverses past speedThreshold, else run, jump or idle. After
 * any change, further changes wait animChangeThreshold seconds.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dAnimatedSprite))]
public class PlayerAnimation : MonoBehaviour
{
	public float speedThreshold = 10f;
	public float animChangeThreshold = 1f;

	private tk2dAnimatedSprite _animatedSprite;
	private PlayerMovement _playerMovement;
	private bool _flipped;
	private float _timeSinceLastAnim;

	void Start()
	{
		_animatedSprite = GetComponent<tk2dAnimatedSprite>();
		_playerMovement = GetComponent<PlayerMovement>();
	}

	void Update()
	{
		_timeSinceLastAnim += Time.deltaTime;

		// The counter resets only when something changes, so after a quiet spell the next change
		// happens at once.
		if(_timeSinceLastAnim < animChangeThreshold)
			return;

		//If needed flip sprite while moving
		if (_playerMovement.velocity.x > speedThreshold && _flipped)
		{
			_animatedSprite.FlipX ();
			_flipped = false;
			_timeSinceLastAnim = 0f;
		}
		
		else if (_playerMovement.velocity.x < -speedThreshold && !_flipped)
		{
			_animatedSprite.FlipX ();
			_flipped = true;
			_timeSinceLastAnim = 0f;
		}

		//Check if moving
		else if(Mathf.Abs(_playerMovement.velocity.x) > speedThreshold && Mathf.Approximately (_playerMovement.velocity.y, 0f) && _animatedSprite.CurrentClip.name != "run")
		{
			_animatedSprite.Play("run");
			_timeSinceLastAnim = 0f;
		}
		
		//Check if jumping
		else if(Mathf.Abs(_playerMovement.velocity.y) > speedThreshold && _animatedSprite.CurrentClip.name != "jump")
		{
			_animatedSprite.Play("jump");
			_timeSinceLastAnim = 0f;
		}

		//Check if idle
		else if(Mathf.Abs(_playerMovement.velocity.x) < speedThreshold)
		{
			if (Mathf.Approximately (_playerMovement.velocity.y, 0f))
			{
				if(_animatedSprite.CurrentClip.name != "idle")
				{
					_animatedSprite.Play("idle");
					_timeSinceLastAnim = 0f;
				}
			}
		}
	}

}
