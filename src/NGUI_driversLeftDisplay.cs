/*
 * Each frame writes the player's driver count into the attached label, as a short "X3" or a full
 * sentence when isUpgradeInfo is set.
 */
using UnityEngine;

public class NGUI_driversLeftDisplay : MonoBehaviour {
	UILabel label;
float drivers;
public bool isUpgradeInfo;

public float cost;


	// Use this for initialization
	void Start () {
		
	 label = GetComponent<UILabel>();
	 
	 // Copied from GameManager once, so later changes to the driver cost are not seen here.
	 cost = GameManager.Instance.driverCost;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		drivers = GameManager.Instance._pDrivers;
		
		if(isUpgradeInfo == false){
		drivers = GameManager.Instance._pDrivers;
		
		label.text = "X" + drivers.ToString();
		}
		if(isUpgradeInfo == true){
		
		label.text = "YOU CURENTLY HAVE \n" + drivers.ToString() + " DRIVERS";
		}
	}
}
