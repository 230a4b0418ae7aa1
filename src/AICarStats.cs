/*
 * Tracks an AI car's race progress: starting from the waypoint after the start, each entry into
 * the active waypoint's trigger moves it on and increments aiWayPoint.
 */
using UnityEngine;

public class AICarStats : MonoBehaviour {
	public GameObject instance;
	public int aiWayPoint;
	
	public WayPoint activeWayPoint;
	
	void Start ()
	{
		activeWayPoint = WayPoint.start.next;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider triggerWaypoint)
	{
		if(activeWayPoint.collider == triggerWaypoint)
		{
			activeWayPoint = activeWayPoint.next;
			aiWayPoint++;
		}
	}
}
