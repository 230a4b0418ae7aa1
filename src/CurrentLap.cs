using UnityEngine;

public class CurrentLap : MonoBehaviour {

	UILabel label;
	
	void Start()
	{	// Determine lap display for player
		string lapsValue = "0";
		// UpdateDisplay relies on this cached label, so Start must run before it.
		label = gameObject.GetComponent<UILabel>();
		label.text = lapsValue;
	}
	
	void UpdateDisplay()
	{	//Get the lap total from GameManager and display it in UILabel
		string lapsValue = GameManager.Instance.currentlap.ToString("0");
		if(lapsValue == "0")
    	{
			lapsValue = "0";	
		}
		label.text = lapsValue;
	}
}
