using UnityEngine;

public class CarStats : MonoBehaviour
{
	public WayPoint activeWayPoint;
	
	
	void Start () 
	{	// Determines which waypoint has been passed
		// and to add a lap if passed the starting waypoint
		// If not starting waypoint, still updates passed waypoint	
		activeWayPoint = WayPoint.start.next;
	}
	
	void OnTriggerEnter (Collider triggerWaypoint){
		// Only the expected waypoint counts, so checkpoints must be passed in order and any other
		// trigger is ignored.
		if (activeWayPoint.collider == triggerWaypoint)
		{
			if(activeWayPoint == WayPoint.start)
			{
				GameManager.Instance.AddLap();
			}
			activeWayPoint = activeWayPoint.next;
			GameManager.Instance.addPlayerWayPoint();
		}
	}
}
