/*
 * Shows the current lap time with three decimals in this object's UILabel each frame, but only
 * from lap 1 on and while the race is running.
 */
using UnityEngine;
using SimpleJSON;

public class BestCurrentTime : MonoBehaviour {
	
	public float tracknum;
	
	// Update is called once per frame
	void Update () 
	{
		UILabel currentLapTimeText = gameObject.GetComponent<UILabel>();

		float currentLap = GameManager.Instance.currentlap;	
		float lapTime = (float)GameManager.Instance.GetLapTime();
		if(currentLap >= 1)
		{
			if(GameManager.Instance.running == true)
			{
				currentLapTimeText.text = lapTime.ToString("0.000");
			}
		}
		
	}
	
	
}
