/*
 * Spawns pickups from a shared pool at random waypoints. After delayBeforeStart seconds it spawns
 * one pickup each time a random delay between MinMaxDelay.x and MinMaxDelay.y runs out.
 */
using UnityEngine;
using System.Collections.Generic;



public class TU_pickupSpawner : MonoBehaviour
{
	
	public GameObject[] Waypoints = new GameObject[0];

	public Vector2 MinMaxDelay;
	public int MaximumItems = 5;
	public float delayBeforeStart = 15;
	private float SpawnTimeCount;
	/// <summary>
	/// Only ever incremented, so at most MaximumItems pickups are spawned over this object's
	/// lifetime.
	/// </summary>
	private int ItemCount;
	public List<GameObject> giftPrefabList;

	
	void Awake ()
	{
		SpawnTimeCount = delayBeforeStart;

		if(GameManager.Instance!=null)
		{
			GameManager.Instance.LoadData();
		}
	}
	
	void Start ()
	{

	}
	
	void Update ()
	{
		if (SpawnTimeCount > 0)
		{
			SpawnTimeCount -= Time.deltaTime;

		}
		else
		{
			if (ItemCount < MaximumItems)
			{
				SpawnTimeCount = UnityEngine.Random.Range(MinMaxDelay.x, MinMaxDelay.y);
			
				ItemCount++;
				GameObject powerupPrefab = giftPrefabList [UnityEngine.Random.Range(0, giftPrefabList.Count)];
				Transform clonedPickup = PoolManager.Pools["ExplosionPool"].Spawn(powerupPrefab.transform, Waypoints[UnityEngine.Random.Range(0, Waypoints.Length)].transform.position, gameObject.transform.rotation);
				// The int Range excludes 3, so the pickup shifts by -3 to 2 units along world x.
				clonedPickup.transform.Translate(Vector3.right * UnityEngine.Random.Range(-3,3), Space.World);
			}
		}
	}
}
