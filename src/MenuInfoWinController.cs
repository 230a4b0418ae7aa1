/*
 * Fills an upgrade detail window with the name, description, icon and price of one upgrade. InitUI
 * runs from Start. It reads the category string and the slot index from GameManager and fills the
 * labels with placeholder text. If the category matches one of four known values, it overwrites
 * them from that category's parallel name, description and icon arrays, and takes the price from
 * the matching GameManager cost array at the same slot. The slot index is written back to
 * GameManager, and the sprite is marked changed so NGUI redraws it.
 */
using UnityEngine;

public class MenuInfoWinController : MonoBehaviour {
	
public UILabel infoTitle;
public UILabel infoDescription;
public UILabel confirmLabel;
public UILabel statInfo;

public UISprite mySprite;

private int itemCost;			

private string item;

/// <summary>
/// Icon, name and description arrays are read in parallel at the same slot index, and each holds
/// ten entries, so valid slots are 0 to 9. A larger slot makes the array access throw. If one array
/// changes length, every array in its category and the matching cost array must change with it.
/// </summary>
private string[] tireIcons = {"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire",
								"wheel_tire"
								};
				private string[] engineIcons = {"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon",
								"engine_icon"
								};
								
							private string[] gearsIcons = {"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon",
								"trans_icon"
								};
												
												
				private string[] brakeIcons = {"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon"
								};
			
			/// <summary>
			/// Engine name and description entries are shown for the "speed" category.
			/// </summary>
			private string[] engineNameArray = {"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intake",
								"Turbo Intaken"
								};
			
			private string[] engineDescArray = {"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP",
								"Greater HP"
								};
			
		   /// <summary>
		   /// Gear entries are shown for the "accel" category, and only these names differ per
		   /// slot.
		   /// </summary>
		   private string[] gearsNameArray = {"6TH Gear",
								"High Gears",
								"Racing Gear",
								"Performance Gear",
								"Titanium Gear",
								"Flywheel Gear",
								"Balanced Gear",
								"6TH Gearn",
								"6TH Gear",
								"6TH Gear"
								};
			
			private string[] gearsDescArray = {"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque",
								"Powerful torque"
								};
			
				/// <summary>
				/// Brake entries are shown for the "brake" category.
				/// </summary>
				private string[] brakeNameArray = {"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++",
								"diskbrake ++"
								};
			
			
			private string[] brakeDescArray = {"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon",
								"diskbrake_icon"
								};
			
		   /// <summary>
		   /// Tire entries are shown for the "corner" category, together with tireIcons and
		   /// cornerCostAmounts.
		   /// </summary>
		   private string[] tireNameArray = {
											"Basic Compound",
											"Performance Compound",
											"Fast Compound",
											"Intermediate Compound",
											"Double Radial",
											"Durable Fiber",
											"Performance",
											"Intermediate Plus",
											"Faster",
											"Intermediate ++"
											};
											
								private string[] tireDescArray = {
											"16 inch slick",
											"16 inch performance",
											"16 inch racing",
											"17 inch slick",
											"17 inch performance",
											"diskbreak_icon",
											"diskbreak_icon",
											"diskbreak_icon",
											"diskbreak_icon",
											"diskbreak_icon"
											};
    
/// <summary>
/// InitUI overwrites this public value from GameManager, so an Inspector value does not survive
/// Start.
/// </summary>
public int UpgradeItemCount; // Saves the type of upgrade you have selected. 10 choices availabe right now.
// Use this to see what you have selected

	// Use this for initialization
	void Start () {

InitUI();

	}
	
		/// <summary>
		/// Public, so the window can be refreshed again after GameManager's category or slot
		/// changes.
		/// </summary>
		public void InitUI(){
		
		  // Compared by exact, case-sensitive equality with "corner", "brake", "accel" and
		  // "speed". Any other value, including null, leaves the placeholder texts in place.
		  string s =  GameManager.Instance.itemPurchase;
		  // The slot picked in the upgrade grid (ConfirmUpgradeItem) is the one shown.
		  UpgradeItemCount = GameManager.Instance.UpgradeItemCount;
		  
		  int index = GameManager.Instance._carIndex;
		
		// Placeholders are set first so an unmatched category still shows visible text instead of
		// stale labels.
		infoTitle.text = "Missing Upgrade Component";
		infoDescription.text = "No Upgrade String has been assigned!!";
		
		mySprite.spriteName = "null";
		confirmLabel.text = "Nothing";
		
		// Example: category "corner" with slot 2 shows "Fast Compound", "16 inch racing", the tire
		// icon, and "Buy $ " followed by cornerCostAmounts[2].
		if(s == "corner"){
		// Writes back the slot just read, which keeps GameManager's slot equal to the one
		// displayed.
		GameManager.Instance.UpgradeItemCount = UpgradeItemCount;
		infoTitle.text = tireNameArray[UpgradeItemCount];
		infoDescription.text = tireDescArray[UpgradeItemCount];
		
		mySprite.spriteName = tireIcons[UpgradeItemCount];
		
	    // The price text is built by string concatenation, so it shows whatever the cost element
	    // converts to as a string.
	    confirmLabel.text = "Buy $ " + GameManager.Instance.cornerCostAmounts[UpgradeItemCount];
		  
		  }
		  // Checked with separate ifs rather than else-if, but the category can equal at most one
		  // of the four strings, so at most one block runs.
		  if(s == "brake"){
		  GameManager.Instance.UpgradeItemCount = UpgradeItemCount;
		  
		  infoTitle.text = brakeNameArray[UpgradeItemCount];
		infoDescription.text = brakeDescArray[UpgradeItemCount];
		
		mySprite.spriteName = brakeIcons[UpgradeItemCount];
		
	   confirmLabel.text = "Buy $ " + GameManager.Instance.brakeCostAmounts[UpgradeItemCount];
		  
		  }
		  
		  // "accel" maps to the gear arrays and accelCostAmounts.
		  if(s == "accel"){
		  GameManager.Instance.UpgradeItemCount = UpgradeItemCount;
		  
		infoTitle.text = gearsNameArray[UpgradeItemCount];
		infoDescription.text = gearsDescArray[UpgradeItemCount];

		  mySprite.spriteName = gearsIcons[UpgradeItemCount];
		
	   confirmLabel.text = "Buy $ " + GameManager.Instance.accelCostAmounts[UpgradeItemCount];
		  
		  }
		  // "speed" maps to the engine arrays and speedCostAmounts.
		  if(s == "speed"){
		  GameManager.Instance.UpgradeItemCount = UpgradeItemCount;
		  
		infoTitle.text = engineNameArray[UpgradeItemCount];
		infoDescription.text = engineDescArray[UpgradeItemCount];
		
		mySprite.spriteName = engineIcons[UpgradeItemCount];
		
	   confirmLabel.text = "Buy $ " + GameManager.Instance.speedCostAmounts[UpgradeItemCount];
		  
		  }
	
          // NGUI widgets rebuild only when marked, so this makes the new spriteName appear.
          mySprite.MarkAsChanged();
	
	}
	
}
