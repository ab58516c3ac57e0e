/*
 * Moves the player with a CharacterController from device tilt, with a hold-to-jump that ramps
 * speed over several frames and one extra jump in the air. Each Update reads input, then applies
 * it in Move; _gravity serves as the vertical velocity that both jumps and gravity write.
 * Releasing the button ends any ramp early.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovement : MonoBehaviour
{
	public float mass = 100f; // defines the character mass
	public float moveSpeed = 400f;
	public float maxJumpSpeed = 400f;   // defines the highest jump speed
	public float startJumpSpeed = 200f;   // defines the speed a jump starts at
	public float speedIncFactor = 50f;
	public float mobileSpeedMultiplier = 1.3f;

	public AudioClip JumpAudioClip;
	public AudioClip DoubleJumpAudioClip;
	
	private bool _jump;
	private bool _doubleJump;
	private bool _canDoubleJump;
	private float _jumpSpeedInc;

	private Vector3 _move = Vector3.zero;
	private Vector3 _gravity = Vector3.zero;
	
	private CharacterController _charController;

	void Awake()
	{
		_charController = GetComponent<CharacterController>();
	}

	void Update()
	{
		GetInputs();
		Move();
	}

	void GetInputs()
	{
		// Tilt 0.4 times 1.3 gives 0.52, clamped to [-1, 1] and rounded to one decimal, 0.5; Move
		// then scales it by moveSpeed to 200.
		_move.x = Mathf.Round(Mathf.Clamp(Input.acceleration.x * mobileSpeedMultiplier, -1f, 1f) * 10) / 10f;
		_move.y = 0;
		_move.z = 0;

		if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
		{
			JumpStart();
		}
		if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space))
		{
			JumpStop();
		}
	}

	void Move()
	{
		_move.x *= moveSpeed;

		if (_jump)
		{
			// A ground jump enables one double jump, and the double jump's branch clears it again.
			_canDoubleJump = true;
			DoJump();
		}
		else if (_doubleJump)
		{
			_canDoubleJump = false;
			DoJump();
		}
		else
		{
			// Gravity builds up only when no jump is ramping; without this, jumps would keep
			// rising. On the ground it starts again from nothing.
			if (_charController.isGrounded)
				_gravity = Vector3.zero;
			// With mass 100 and Earth gravity this subtracts about 981 units per second from the
			// vertical speed each second.
			_gravity += mass * Physics.gravity * Time.deltaTime;
		}

		_move += _gravity;

		_charController.Move(_move * Time.deltaTime);
	}

	void JumpStop()
	{
		_jump = false;
		_doubleJump = false;
	}
	
	void JumpStart()
	{
		if (_charController.isGrounded)
		{
			if(JumpAudioClip != null)	
				AudioController.Play(JumpAudioClip.name);

			_jump = true;
			_jumpSpeedInc = startJumpSpeed;
		}
		else if(_canDoubleJump)
		{
			if(DoubleJumpAudioClip != null)
				AudioController.Play(DoubleJumpAudioClip.name);

			_doubleJump = true;
			// Clearing _jump sends Move into the double-jump branch on the next frame.
			_jump = false;
			_jumpSpeedInc = startJumpSpeed;
		}
	}

	void DoJump()
	{
		// Defaults give vertical speeds 200, 250, 300 and 350 over four frames; the increment then
		// reaches 400 and the ramp ends.
		_gravity.y = _jumpSpeedInc;
		_jumpSpeedInc += speedIncFactor;

		if (_jumpSpeedInc >= maxJumpSpeed)
		{
			_jumpSpeedInc = 0f;
			_jump = false;
			_doubleJump = false;
		}
	}

	public Vector3 velocity
	{
		get { return _charController.velocity; }
	}
}
