using UnityEngine;

/// <summary>
/// Falling pickup that reports every trigger contact to its spawner, which decides the effect.
/// </summary>
public class PickableItem : MonoBehaviour
{
	public delegate void ItemPickedHandler (Collider item, Collider otherItem);
	public event ItemPickedHandler OnItemPicked;

	public GameObject destroyAnimation;
	
	public AudioClip DestroyWithAnimationAudioClip;
	public AudioClip DestroyWithoutAnimationAudioClip;
	
	/// <summary>
	/// Fires for any collider, including walls and the magnet, not only the player.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(OnItemPicked != null)
		OnItemPicked(collider, other);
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
