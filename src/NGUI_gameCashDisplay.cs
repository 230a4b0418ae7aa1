/*
 * Refreshes a UILabel every frame with the player's cash, the stat value of the upgrade named by
 * GameManager.itemPurchase, or that upgrade's price, depending on which flags are set. The per-car
 * arrays are indexed by the car value read from the main camera's MainCameraAnimControls. The
 * flags are checked in order, so if several are set, the last matching block writes the label
 * text.
 */
using UnityEngine;

public class NGUI_gameCashDisplay : MonoBehaviour {

	public bool isCash;
	public bool isUpgradeVal;
	public bool isUpgradeCost;

	private UILabel label;
	private float cash;



	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

		int carIndex = 0;

		// If the camera object is missing, carIndex stays 0 and the first car's entries are shown.
		if (GameObject.Find("MainCamera(3D)")) {			
			carIndex = GameObject.Find("MainCamera(3D)").GetComponent<MainCameraAnimControls>().localCarValue;		
		}
	

		if(isCash){
			// F0 rounds to a whole number, so a cash value of 1234.6 shows as " $ 1235".
			label.text = " $ " + GameManager.Instance._pcash.ToString("F0");
		}



		// Only the four keys brake, corner, speed and accel change the text; any other
		// itemPurchase value leaves the label as it was.
		if(isUpgradeVal){

			if(GameManager.Instance.itemPurchase == "brake"){
				
				int amt = (int)GameManager.Instance.breakArray[carIndex];
				label.text = "Increases \n[00FF00]Brakes[-]\n" + amt;
				
			}

			if(GameManager.Instance.itemPurchase == "corner"){
				
				int amt = (int)GameManager.Instance.cornerArray[carIndex];
				label.text = "Increases \n[00FF00]Cornering[-]\n" + amt;
				
			}
			
			if(GameManager.Instance.itemPurchase == "speed"){

				int amt = (int)GameManager.Instance.speedArray[carIndex];
				label.text = "Increases \n[00FF00]Top Speed[-] \n" + amt;
				
			}
			
			if(GameManager.Instance.itemPurchase == "accel"){
				
				int amt = (int)GameManager.Instance.accelArray[carIndex];
				label.text = "Increases \n[00FF00]Acceleration[-] \n" + amt;
				
			}

		}

		if(isUpgradeCost){
			
			if(GameManager.Instance.itemPurchase == "brake"){
				
				// The number of upgrades already bought for this car indexes the cost table, so
				// with 0 bought the label shows brakeCostAmounts[0].
				int amtInt = (int)GameManager.Instance.breakBought[carIndex];
				label.text = "$ " + GameManager.Instance.brakeCostAmounts[amtInt];
				
			}
			
			if(GameManager.Instance.itemPurchase == "corner"){
				
				int amtInt = (int)GameManager.Instance.cornerBought[carIndex];
				label.text = "$ " + GameManager.Instance.cornerCostAmounts[amtInt];
				
			}
			
			if(GameManager.Instance.itemPurchase == "speed"){
				
				int amtInt = (int)GameManager.Instance.speedBought[carIndex];
				label.text = "$ " + GameManager.Instance.speedCostAmounts[amtInt];
				
			}
			
			if(GameManager.Instance.itemPurchase == "accel"){
				
				int amtInt = (int)GameManager.Instance.accelBought[carIndex];
				label.text = "$ " + GameManager.Instance.accelCostAmounts[amtInt];
				
			}
			
		}
	}
}
