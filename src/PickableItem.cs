/*
 * A pickup that forwards every trigger contact to OnItemPicked subscribers, who decide what
 * happens. The spawners drive it by message name: StopFalling and StartFollow for magnet pull, and
 * one of the two destroy methods.
 */
using UnityEngine;

public class PickableItem : MonoBehaviour
{
	public delegate void ItemPickedHandler (Collider item, Collider otherItem);
	public event ItemPickedHandler OnItemPicked;

	public GameObject destroyAnimation;
	
	public AudioClip DestroyWithAnimationAudioClip;
	public AudioClip DestroyWithoutAnimationAudioClip;

	public float FollowSpeed = 5f;

	private Transform _followTarget;
	
	void OnTriggerEnter (Collider other)
	{
		if(OnItemPicked != null)
		OnItemPicked(collider, other);
	}
	
	void Update()
	{
		// Closes a share of the distance each frame until the target picks it.
		if(_followTarget)
			transform.position = transform.position + (_followTarget.position - transform.position) * (FollowSpeed * Time.deltaTime);
	}
	
	void StopFalling()
	{
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	void StartFollow(Transform target)
	{
		_followTarget = target;
	}
	
	public void DestroyWithAnimation()
	{
		if(destroyAnimation)
			Instantiate(destroyAnimation, transform.position, Quaternion.identity);
		
		if(DestroyWithAnimationAudioClip)
		AudioManager.PlaySound(DestroyWithAnimationAudioClip.name);
		
		Destroy(gameObject);
	}
	
	public void DestroyWithoutAnimation()
	{
		if(DestroyWithoutAnimationAudioClip)
		AudioManager.PlaySound(DestroyWithoutAnimationAudioClip.name);
		
		Destroy(gameObject);
	}
}
