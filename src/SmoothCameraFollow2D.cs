/*
 * Glides the camera toward a target until the target sits at the centre of the view, optionally
 * keeping the view inside a collider's area. Start turns the collider's bounds into limits on the
 * camera centre, inset by half the orthographic view. Update takes the offset from the viewport
 * centre to the target, clamps the destination and eases there with SmoothDamp.
 */
using UnityEngine;

public class SmoothCameraFollow2D : MonoBehaviour 
{
	#region INSPECTOR PARAMS

	public Collider cameraBoundaries;
	public float dampTime = 0.15f;
	public Transform target;

	// Boundaries values
	private float leftLimit, 
			rightLimit,
			topLimit,
			bottomLimit;

	private Vector3 velocity = Vector3.zero;

	#endregion
	
	#region UNITY CALLS

	void Start () 
	{
		if(this.cameraBoundaries)
		{
			// Half the view width is orthographicSize × aspect. For example, size 5, aspect 1.6
			// and a collider at x 0 with extent 20 give limits of -12 and 12.
			leftLimit 	= this.cameraBoundaries.transform.position.x - 
						  this.cameraBoundaries.bounds.extents.x + 
						  Camera.main.orthographicSize * Camera.main.aspect;
			
			rightLimit 	= this.cameraBoundaries.transform.position.x + 
						  this.cameraBoundaries.bounds.extents.x - 
						  Camera.main.orthographicSize * Camera.main.aspect;
			
			topLimit 	= this.cameraBoundaries.transform.position.y + 
						  this.cameraBoundaries.bounds.extents.y - 
						  Camera.main.orthographicSize;
			
			bottomLimit = this.cameraBoundaries.transform.position.y - 
						  this.cameraBoundaries.bounds.extents.y + Camera.main.orthographicSize;
		}
	}

	void Update() 
	{
		if(this.target)
		{
			Vector3 point = camera.WorldToViewportPoint(this.target.position);
			// Using the target's own viewport depth keeps delta in the target's plane.
			Vector3 delta = this.target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			Vector3 destination = this.transform.position + delta;

			if(this.cameraBoundaries)
			{
				Vector3 pos = new Vector3(Mathf.Clamp(destination.x, leftLimit, rightLimit), 
			        	Mathf.Clamp(destination.y, bottomLimit, topLimit),
			        	destination.z);

				this.transform.position = Vector3.SmoothDamp(transform.position, pos, ref velocity, dampTime);
			}
			else
				this.transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
	
	#endregion

}
