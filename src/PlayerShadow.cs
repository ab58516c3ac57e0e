/*
 * Keeps the shadow under the player horizontally and scales it by player height: with PlayerMinY
 * -2 and PlayerMaxY 4, height 1 gives 0.5 and scale ShadowMinScale + half ShadowMaxScale.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour
{
	public Transform Player;
	public float PlayerMaxY;
	public float PlayerMinY;
	public Vector3 ShadowMaxScale;
	public Vector3 ShadowMinScale;
	
	private float _jumpRange;
	private float _jumpPercentage;

	void Awake()
	{
		_jumpRange = Mathf.Abs(PlayerMaxY)+Mathf.Abs(PlayerMinY);
	}
	
	void LateUpdate()
	{
		//Set lateral position
		transform.position = new Vector3(Player.position.x, transform.position.y, transform.position.z);

		//Set shadow scaling
		_jumpPercentage = 1f - (Mathf.Abs(Player.position.y-PlayerMinY)/_jumpRange);
		transform.localScale = ShadowMinScale + (ShadowMaxScale*_jumpPercentage);
	}

}
