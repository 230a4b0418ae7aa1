/*
 * Sets this label to a slash and the lap count, so 3 laps shows "/3".
 */
using UnityEngine;

public class TotalLaps : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
		
		string totalLapsText = "/"+GameManager.Instance.totalaps.ToString("0");
		UILabel l = gameObject.GetComponent <UILabel>();
		l.text = totalLapsText;
	}
}
