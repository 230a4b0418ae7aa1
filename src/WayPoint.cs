using UnityEngine;

/// <summary>
/// One point of the track's ring of waypoints. The level marks one as the start; the cars steer
/// to their active waypoint and move on to next when they touch its trigger collider.
/// </summary>
public class WayPoint : MonoBehaviour {
	public static WayPoint start;
	public bool isStart;
	public WayPoint next;

	void Awake () {
		if(isStart){
			start = this;
		}
	}

	public Vector3 CalculateTargetPosition(Vector3 position){
		return transform.position;
	}
}
