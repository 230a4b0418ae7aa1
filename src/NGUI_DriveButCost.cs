using UnityEngine;

/// <summary>
/// Shows the price of hiring a driver at the player's current level.
/// </summary>
public class NGUI_DriveButCost : MonoBehaviour {
	
	UILabel label;
	float cost;

	// Use this for initialization
	void Start () {
		Debug.Log(GameManager.Instance.playerLevel);

		label = GetComponent<UILabel>();
		
	   // Parsed once at Start, so a later level change is not reflected; throws FormatException if
	   // the stored string is not an integer and IndexOutOfRangeException if playerLevel is past
	   // the array end.
	   cost = int.Parse(GameManager.Instance.driverCostAmounts[GameManager.Instance.playerLevel]);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		label.text = "HIRE DRIVER \n For $" + cost.ToString();

	}
}
