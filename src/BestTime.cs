/*
 * Shows GameManager's best lap with three decimals in this object's UILabel once at start;
 * UpdateDisplay rewrites it with the latest value when called.
 */
using UnityEngine;
using Mono;
using SimpleJSON;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using P31;

public class BestTime : MonoBehaviour {
	
	string bestLap;
	UILabel guiText;
	
	void Start () 
	{
		
		UILabel guiText = gameObject.GetComponent<UILabel>();
		bestLap = GameManager.Instance.bestLap.ToString("0.000");
		guiText.text = bestLap;
		
	}
	
	void UpdateDisplay () 
	{
	
		bestLap = GameManager.Instance.bestLap.ToString("0.000");
		
		UILabel guiText = gameObject.GetComponent<UILabel>();
			
		guiText.text = bestLap;
	}
	
}
