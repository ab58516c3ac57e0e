/*
 * Moves a cloud left at a random speed between MinSpeed and MaxSpeed. Once it passes the left edge
 * of the BoundsArea collider, it wraps to the right edge with a newly picked speed.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
	public Collider BoundsArea;
	public float MaxSpeed;
	public float MinSpeed;
	
	private Transform _transform;
	private float _boundLeft;
	private float _boundRight;

	private float _speed;

	void Awake()
	{
		_speed = Random.Range(MinSpeed, MaxSpeed);

		_transform = transform;

		// Each edge is the collider's transform x plus or minus its half-width, so x 0 with
		// extents 10 gives edges at -10 and 10.
		_boundLeft = BoundsArea.transform.position.x - BoundsArea.bounds.extents.x;
		_boundRight = BoundsArea.transform.position.x + BoundsArea.bounds.extents.x;
	}
	
	// Update is called once per frame
	void Update ()
	{
		_transform.Translate(-_speed * Time.deltaTime, 0, 0);
	
		if(_transform.position.x < _boundLeft)
		{
			_speed = Random.Range(MinSpeed, MaxSpeed);

			_transform.position = new Vector3(_boundRight, _transform.position.y, _transform.position.z);
		}
	}
}
