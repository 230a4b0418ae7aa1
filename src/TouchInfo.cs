/*
 * Holds a touch position, a swipe-complete flag and a swipe start time.
 */
using UnityEngine;

public class TouchInfo : MonoBehaviour
{
	public Vector2 touchPosition;

	public bool swipeComplete;

	public float timeSwipeStarted;
}
