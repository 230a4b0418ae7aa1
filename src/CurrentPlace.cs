using UnityEngine;

public class CurrentPlace : MonoBehaviour {
	void UpdateDisplay()
	{	// Get the player's position from the GameManager and display it in UILabel 
		string placeValue = GameManager.Instance.playerCurPostion.ToString("0");
    	if(placeValue == "0")
    	{	// If the position equals zero, there was an error.
			placeValue = "4";	//Set to last place
		}
		UILabel label = gameObject.GetComponent<UILabel>();
		// Only places 1 to 4 change the label; any other value, such as 5, leaves the previous
		// text in place.
		if(placeValue == "1")
		{
			label.text = placeValue + "ST";
		}
        if(placeValue == "2")
	   {            
			label.text = placeValue + "ND";
		}
        if(placeValue == "3")
        {
            label.text = placeValue + "RD";
		}
        if(placeValue == "4")
        {
            label.text = placeValue + "TH";
		}
	}
}
