/*
 * Spawns a random prefab from items at a random point inside this object's collider bounds, then
 * schedules the next spawn, so spawning continues until StopSpawn cancels it. _spawning gates
 * whether pick events from spawned items are passed on.
 */
using UnityEngine;

public class PickableItemsSpawner : MonoBehaviour
{
	public delegate void ItemPickedHandler(Collider item, Collider otherItem);
	public event ItemPickedHandler OnItemPicked;
	
	public PickableItem[] items;
	public bool spawnOnStart;
	
	public float spawnTime = 5f;
	public float spawnTimeVariation = 3f;
	
	protected bool _spawning;
	
	public void StartSpawn()
	{
		// Cancelling first keeps a repeated StartSpawn from running two spawn timers at once.
		CancelInvoke("SpawnItem");
		if(spawnOnStart)
		{
			SpawnItem();
		}
		else
		{
			InvokeSpawn();
		}
		_spawning = true;
	}
	
	public void StopSpawn()
	{
		CancelInvoke("SpawnItem");
		_spawning = false;
	}
	
	protected void InvokeSpawn()
	{
		// With spawnTime 5 and spawnTimeVariation 3 the next spawn comes after 2 to 8 seconds.
		Invoke("SpawnItem", Random.Range(spawnTime-spawnTimeVariation, spawnTime+spawnTimeVariation));
	}
	
	protected virtual PickableItem SpawnItem()
	{
		Vector3 pos = transform.position;
		pos.x += Random.Range(-collider.bounds.extents.x, collider.bounds.extents.x);
		pos.y += Random.Range(-collider.bounds.extents.y, collider.bounds.extents.y);
		
		PickableItem spawnedItem = (PickableItem)Instantiate(items[Random.Range(0,items.Length)], pos, Quaternion.identity);
		// Every spawned item reports contacts back here, where _spawning decides whether they
		// count.
		spawnedItem.OnItemPicked += HandleOnItemPicked;
		
		InvokeSpawn();
		
		return spawnedItem;
	}
	
	protected virtual void HandleOnItemPicked (Collider item, Collider otherItem)
	{
		if(!_spawning)
			return;
		
		if(OnItemPicked != null)
			OnItemPicked(item, otherItem);
	}
}
