/*
 * Runs the garage menu: it switches which panel is visible, plays a camera clip forward or
 * backward between the car, track and upgrade views, and toggles between a fixed camera and an
 * orbit camera. The selected car index lives in localCarValue and is mirrored into GameManager,
 * which also holds the kind of item being bought in itemPurchase. Opening an item sets
 * itemPurchase, shows the info panel and broadcasts InitUI. ConfirmPurchase then checks the price
 * and sets a target and a flag; Update runs the matching counter each frame, draining cash or
 * credits or raising the bought upgrade level toward that target and saving as it goes.
 */
using UnityEngine;

public class MainCameraAnimControls : MonoBehaviour {

	
	public AnimationClip cameraAnimation;
	
	public GameObject[] carModel;
	public Material[] carMaterial;
	public GameObject carUI;
	public GameObject tracksUI;
	public GameObject upgradeUI;
	public GameObject upgradegridUI;
	public GameObject infoUI;
	public GameObject iapUI;
	public GameObject modifyButton;
	public GameObject buyCarButton;
	public GameObject continueButton;
	
	
	private float myTime=0f;
	
	/// <summary>
	/// Index into carModel, carMaterial and GameManager's per-car arrays; SwapCarBack and
	/// SwapForward wrap it around carModel.Length.
	/// </summary>
	public int localCarValue=0;
	/// <summary>
	/// Each flag makes Update call its counter every frame until that counter reaches its target
	/// and clears the flag.
	/// </summary>
	public bool runCashCounter=false;
	public bool runCreditCounter=false;
	public bool runUpgradeCounter=false;
	/// <summary>
	/// Targets the counters move toward; ConfirmPurchase sets each one together with its matching
	/// flag.
	/// </summary>
	public float newCashValue;
	public float newCreditValue;
	public float newUpgradeValue;
	/// <summary>
	/// Cash units removed per second by Scalecash; credits instead drop at a fixed 500 per second.
	/// </summary>
	public float counterSpeed=0;
	public UILabel carCostUILabel;
	
	public Camera maincamera;
	public Camera camera2;
	//alarm clock
		// Use this for timing something once
	public float startTime =0f;
	
		// Counter for the minutes and seconds remaining
	public float timeRemaining;
	public float minutes;
	public float seconds;
	
	private bool isTimingMode =false;
	
	public AudioClip coinClip;
	
	
	/// <summary>
	/// Shared by every counter: it grows by 100 per second, and once past 10, about every 0.1 s, a
	/// coin clip plays and it resets.
	/// </summary>
	private float coinlooper;
	
	// Use this for initialization
	void Start () {
		GameManager.Instance.LoadData();
		
		if(carUI)carUI.SetActive(true);
		
		// Where these named objects exist they replace the inspector references; modifyButton is
		// switched off a few lines below, so it must be set one way or the other.
		if(GameObject.Find("Button(Modify)")){ modifyButton = GameObject.Find("Button(Modify)"); }
		
		if(GameObject.Find("Button(buycar)")){ buyCarButton = GameObject.Find("Button(buycar)"); }
		
		if(GameObject.Find("MainMenuButton")){ continueButton = GameObject.Find("MainMenuButton"); }
		
		localCarValue=0;
		tracksUI.SetActive(false);
		upgradeUI.SetActive(false);
		upgradegridUI.SetActive(false);
		infoUI.SetActive(false);
		iapUI.SetActive(false);
		modifyButton.SetActive(false);
		runCashCounter=false;
		runCreditCounter=false;
		runUpgradeCounter=false;
		
		myTime=0.0f;
		// With speed 0 and time 0 the camera holds on the clip's first frame until ActivateTracks
		// plays it forward.
		animation["Camera_HUDmotion001"].wrapMode = WrapMode.Once;
		animation["Camera_HUDmotion001"].time=myTime;
		animation["Camera_HUDmotion001"].speed = 0.0f;
		animation.Play("Camera_HUDmotion001");  
		animation.Play("Camera_HUDmotion001", PlayMode.StopAll);  
		
		// localCarValue was just set to 0, so this shows the first car and sets the buy or modify
		// buttons for it.
		SwapCar("forward");
		
		//orbit cam launch
		OrbitCamActivate();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Keeps the driver count at least 1 whenever this menu is running.
		if(GameManager.Instance._pDrivers == 0){
			GameManager.Instance._pDrivers++;
		}
		//
		if( runCashCounter){
			Scalecash();
			
		}
		
		if( runCreditCounter){
			Scalecredits();
			
		}
		
		if( runUpgradeCounter){
			ScaleUpgrade();
			
		}
		
		if(isTimingMode){
			DoCountdown();
		}
		
	}
	
	
	//clock stuff
	
	void DoCountdown()
	    {
	        // Grab the current time minus the starttime and
	        // use that to decide how much time is left. 60 to conver to minutes
	        timeRemaining = startTime - Time.time;
				
			
	        // For 125 s left this gives minutes 2.083, a fraction rather than whole minutes, and
	        // seconds 5.
	        minutes = timeRemaining/60f;
	        seconds = timeRemaining %60f;	
			
			
	        // Until our counter has us less than 0 minutes, do nothing
	        if (timeRemaining <0)
	        {
	            // the timer has expired
				GameManager.Instance._pDrivers++;
				// Once time runs out and a driver has been added, the clock restarts 300 s ahead
				// and the countdown stops.
				ResetTimer();
				isTimingMode = false;
			
	        }
	    }
		
		public void ResetTimer(){
			
			startTime = 300f+Time.time;
	        timeRemaining = startTime - Time.time;
		}
		
	
	
	//new button control 
	void  ActivateTracks () {
		// Saves the chosen car before the track view opens, then plays the camera clip forward
		// toward that view.
		GameManager.Instance._carIndex = localCarValue;
		GameManager.Instance.SaveData();
		Debug.Log(GameManager.Instance._carIndex);
		OrbitCamDeactivate();
		carUI.SetActive(false);
		tracksUI.SetActive(true);
		upgradeUI.SetActive(false);
		upgradegridUI.SetActive(false);
		iapUI.SetActive(false);
		animation["Camera_HUDmotion001"].speed = 1.0f;
		animation.Play("Camera_HUDmotion001");  
		
	}
	
	/// <summary>
	/// Returns to car selection by playing the camera clip backward from its end, then turns the
	/// orbit camera back on after 2 s.
	/// </summary>
	void ActivateCar(){
		OrbitCamDeactivate();
		carUI.SetActive(true);
		tracksUI.SetActive(false);
		upgradeUI.SetActive(false);
		upgradegridUI.SetActive(false);
		iapUI.SetActive(false);
		ResetInfoTweener();
		
		animation["Camera_HUDmotion001"].speed = -1.0f;
		animation["Camera_HUDmotion001"].time=animation["Camera_HUDmotion001"].length;
		animation.Play("Camera_HUDmotion001");   
		Invoke("OrbitCamActivate",2f);
	}
	/// <summary>
	/// Stores MainMenu as the target and goes through Loading_Scene; LoadingNavigation loads
	/// whatever scene name loadScene holds.
	/// </summary>
	void OnMainMenuClicked(){
		GameManager.Instance.loadScene = "MainMenu";
		GameManager.Instance.SaveData();
		Application.LoadLevel ("Loading_Scene");
	}
	
	/// <summary>
	/// Opens the upgrade panel with the second camera clip played forward; ModifyReturnCar plays
	/// the same clip backward from its end.
	/// </summary>
	void ModifyCar(){
			OrbitCamDeactivate();
			carUI.SetActive(false);
			tracksUI.SetActive(false);
			upgradeUI.SetActive(true);
			upgradegridUI.SetActive(false);
			animation["Camera_HUDmotion002"].speed = 1.0f;
			animation.Play("Camera_HUDmotion002");  
			ResetInfoTweener();
	}
	
	void ModifyReturnCar(){	
			carUI.SetActive(true);
			tracksUI.SetActive(false);
			upgradeUI.SetActive(false);
			upgradegridUI.SetActive(false);
			animation["Camera_HUDmotion002"].speed = -1.0f;
			animation["Camera_HUDmotion002"].time=animation["Camera_HUDmotion002"].length;
			animation.Play("Camera_HUDmotion002");   
			
			Invoke("OrbitCamActivate",2f);
	} 

	
	/// <summary>
	/// Steps to the previous car with wrapping: with 8 models, index 0 goes to 7.
	/// </summary>
	void SwapCarBack(){
		localCarValue-=1;
		if(localCarValue<0){localCarValue=carModel.Length-1;}
		SwapCar("back");
		
	}
	/// <summary>
	/// Steps to the next car with wrapping: with 8 models, index 7 goes to 0.
	/// </summary>
	void SwapForward(){
		localCarValue+=1;
		if(localCarValue>carModel.Length-1){localCarValue=0;}
		SwapCar("forward");
		
	}
	
	/// <summary>
	/// Hides every renderer of every model, then shows only the selected one. Renderers tagged
	/// Player get a new material copied from carMaterial at the same index, so carMaterial needs at
	/// least as many entries as carModel.
	/// </summary>
	void SwapCar(string Dir){
		for (int i = 0; i < carModel.Length; i++) {
			Renderer[] rendererComponents2 = carModel[i].GetComponentsInChildren<Renderer>();
		    foreach (Renderer component in rendererComponents2)
		    {
		        component.enabled = false;
		    }
		}

		Renderer[] rendererComponents = carModel[localCarValue].GetComponentsInChildren<Renderer>();
	    foreach (Renderer component in rendererComponents)
	    {
		       component.enabled = true;

		        if(component.CompareTag("Player")){
					component.material = new Material(carMaterial[localCarValue]);
				}
			
	    }
		
		
		
		
		
	
		UpdatePurchaseButtonText();
		GameManager.Instance._carIndex = localCarValue;
		GameManager.Instance.SaveData();
	}
	
	/// <summary>
	/// The two cameras are switched as a pair, so only one of them renders the menu at a time.
	/// </summary>
	void OrbitCamActivate (){
		maincamera.enabled = false;
		camera2.enabled = true;
	}
	
	void OrbitCamDeactivate (){
		// Cancels any OrbitCamActivate still pending from ActivateCar or ModifyReturnCar, so the
		// orbit camera does not come back on after the player has moved to another view.
		CancelInvoke("OrbitCamActivate");
		maincamera.enabled = true;
		camera2.enabled = false;
	}
	public void OnCreditsClicked(){
		iapUI.active=true;
		carUI.active = false;
		tracksUI.SetActive(false);
		upgradeUI.SetActive(false);
		upgradegridUI.SetActive(false);
		
	}
	
	void ResetAllData () {
		
		GameManager.Instance.ResetData();
		
	}
	#region info
	/// <summary>
	/// Sets itemPurchase and saves the car index before broadcasting InitUI, so the info panel's
	/// handlers run with these values already in place.
	/// </summary>
	void ActivateConfirmCar () {
		carUI.SetActive(false);
		infoUI.active=true;
		GameManager.Instance.itemPurchase ="car";
		
		GameManager.Instance._carIndex = localCarValue;
		GameManager.Instance.SaveData();
		infoUI.BroadcastMessage("InitUI");
		ResetInfoTweener();
		
	}
	
	public void ActivateConfirmDriver () {
		tracksUI.SetActive(false);
		carUI.SetActive(false);
		infoUI.SetActive(true);
		GameManager.Instance.itemPurchase ="driver";
		infoUI.BroadcastMessage("InitUI");
		ResetInfoTweener();
		
	}
	
	/// <summary>
	/// Each upgrade button records its kind, which CancelConfirmUI, ConfirmPurchase and
	/// ScaleUpgrade branch on, and then opens the grid.
	/// </summary>
	void ActivateUpgradeCorner(){	
		GameManager.Instance.itemPurchase ="corner";
		ActivateUpgrageGrid();
	}
	
	void ActivateUpgradeSpeed(){
		GameManager.Instance.itemPurchase ="speed";
		ActivateUpgrageGrid();
	}
	
	void ActivateUpgradeAccel(){
		GameManager.Instance.itemPurchase ="accel";
		ActivateUpgrageGrid();
	}
	
	void ActivateUpgradeBrake(){
		GameManager.Instance.itemPurchase ="brake";
		ActivateUpgrageGrid();
	}
	
	void ActivateUpgrageGrid(){
		upgradegridUI.active=true;
		upgradegridUI.BroadcastMessage("InitUI");
		upgradeUI.SetActive(false);
		infoUI.SetActive(false);
	}

	/// <summary>
	/// Returns to whichever screen opened the info panel, chosen by itemPurchase. The four upgrade
	/// kinds go back to the upgrade grid, and any other value changes nothing.
	/// </summary>
	public void CancelConfirmUI () {
		Debug.Log(GameManager.Instance.itemPurchase);
		if(GameManager.Instance.itemPurchase=="car"){
			carUI.SetActive(true);
			infoUI.SetActive(false);
		}
		if(GameManager.Instance.itemPurchase=="driver"){
			tracksUI.SetActive(true);
			carUI.SetActive(false);
			infoUI.SetActive(false);
		}
		if(GameManager.Instance.itemPurchase =="corner" || GameManager.Instance.itemPurchase =="speed" || GameManager.Instance.itemPurchase =="accel"  || GameManager.Instance.itemPurchase =="brake" ){ActivateUpgrageGrid();}
		
	}
	
	// The info panel's confirm button: pays for the item it shows when the player holds the price,
	// then goes back as CancelConfirmUI does.
	public void ConfirmPurchase () {
		GameManager game = GameManager.Instance;
		string item = game.itemPurchase;
		string[] upgradeCosts = null;
		if(item=="corner"){upgradeCosts = game.cornerCostAmounts;}
		if(item=="speed"){upgradeCosts = game.speedCostAmounts;}
		if(item=="accel"){upgradeCosts = game.accelCostAmounts;}
		if(item=="brake"){upgradeCosts = game.brakeCostAmounts;}
		string price = null;
		if(item=="car"){price = game.carCostAmounts[localCarValue];}
		if(item=="driver"){price = game.driverCostAmounts[game.playerLevel];}
		// The chosen upgrade tier is both the price index and, plus one, the new level; for
		// example, tier 3 costs upgradeCosts[3] and targets level 4.
		if(upgradeCosts != null){price = upgradeCosts[game.UpgradeItemCount];}
		// Priced as UpdatePurchaseButtonText shows it: cars after the first six cost credits.
		bool inCredits = item=="car" && localCarValue>=6;
		// Prices are stored as strings and parsed here. If the item kind matches nothing, price
		// stays null and nothing is charged. The balance is not cut at once, because Update drains
		// it to the new value over several frames.
		if(price != null && (inCredits ? game._credits : game._pcash) >= int.Parse(price)){
			if(inCredits){
				newCreditValue = game._credits-int.Parse(price);
				runCreditCounter = true;
			}else{
				newCashValue = game._pcash-int.Parse(price);
				runCashCounter = true;
			}
			// The car is unlocked and its buttons refreshed right away, while the cash or credits
			// are still counting down.
			if(item=="car"){
				game._carsUnlocked[localCarValue] = 1;
				UpdatePurchaseButtonText();
				game.SaveData();
			}
			if(item=="driver"){game._pDrivers++;}
			if(upgradeCosts != null){
				newUpgradeValue = game.UpgradeItemCount + 1;
				runUpgradeCounter = true;
			}
		}
		CancelConfirmUI();
	}
	
	/// <summary>
	/// Grid buttons 0 to 9 each pass their tier to ConfirmUpgradeItem.
	/// </summary>
	void CofirmUpgrade0(){ConfirmUpgradeItem(0);}
	void CofirmUpgrade1(){ConfirmUpgradeItem(1);}
	void CofirmUpgrade2(){ConfirmUpgradeItem(2);}
	void CofirmUpgrade3(){ConfirmUpgradeItem(3);}
	void CofirmUpgrade4(){ConfirmUpgradeItem(4);}
	void CofirmUpgrade5(){ConfirmUpgradeItem(5);}
	void CofirmUpgrade6(){ConfirmUpgradeItem(6);}
	void CofirmUpgrade7(){ConfirmUpgradeItem(7);}
	void CofirmUpgrade8(){ConfirmUpgradeItem(8);}
	void CofirmUpgrade9(){ConfirmUpgradeItem(9);}
	
	void ConfirmUpgradeItem(int Item){
		// Stores the tier that ConfirmPurchase reads later, then swaps the grid for the info
		// panel.
		GameManager.Instance.UpgradeItemCount = Item;
		upgradeUI.SetActive(false);
		upgradegridUI.SetActive(false);
		infoUI.SetActive(true);
		infoUI.BroadcastMessage("InitUI");

		ResetInfoTweener();
	}
	#endregion
	
	public	void UpdatePurchaseButtonText (){
 		// Unlocked cars show Modify and Continue. Locked ones show Buy with the price, in dollars
 		// for indexes below 6 and in credits from 6 up; for example, a price of 20 at index 7
 		// reads 20 CREDITS.
 		if(GameManager.Instance._carsUnlocked[localCarValue]==1){
			carCostUILabel.text =" ";	
			modifyButton.SetActive(true);
			buyCarButton.SetActive(false);
			continueButton.SetActive(true);
			
		}else{
			if(localCarValue<6){
				carCostUILabel.text ="BUY $ "+GameManager.Instance.carCostAmounts[localCarValue];
			}else{
				carCostUILabel.text =GameManager.Instance.carCostAmounts[localCarValue]+" CREDITS";
			}
			modifyButton.SetActive(false);
			buyCarButton.SetActive(true);
			continueButton.SetActive(false);
		}
	}
	
	void ResetInfoTweener (){
	
		// Resets and replays every tweener under the info panel, so its animation starts again on
		// each panel switch that calls this.
		UITweener[] tweenArray = infoUI.GetComponentsInChildren<UITweener>();
		foreach(UITweener component in tweenArray)
		{
			
			component.Reset();
			component.Play(true);
		}
			
	}
	
	
	void Scalecash(){
		
		// Drains _pcash by counterSpeed per second while it is still at or above the target, then
		// snaps it to the target. For example, with 1000 cash, a price of 300 and speed 500, cash
		// falls below 700 after about 0.6 s and is then set to exactly 700.
		if(newCashValue<=GameManager.Instance._pcash){
			GameManager.Instance._pcash=GameManager.Instance._pcash-(Time.deltaTime*counterSpeed);
			coinlooper= coinlooper+(100*Time.deltaTime);
			if(coinlooper>10){
				audio.PlayOneShot(coinClip);
				coinlooper=0;
			}
		}else{
			GameManager.Instance._pcash = newCashValue;
			runCashCounter = false;
			
		}
		// Saves on every frame the counter runs, so the balance is stored even while it is still
		// moving.
		GameManager.Instance.SaveData();
	}
	
	
	
	
	void Scalecredits(){
		
		if(newCreditValue<=GameManager.Instance._credits){
			// Same pattern as Scalecash but at a fixed 500 per second; for example, going from
			// 2000 to a target of 1500 takes about one second.
			GameManager.Instance._credits=GameManager.Instance._credits-(Time.deltaTime*500);
			coinlooper= coinlooper+(100*Time.deltaTime);
			if(coinlooper>10){
				audio.PlayOneShot(coinClip);
				coinlooper=0;
			}
		}else{
			GameManager.Instance._credits = newCreditValue;
			runCreditCounter = false;
		}
		GameManager.Instance.SaveData();
	}
	
	
	public	void ScaleUpgrade(){
	
		if(GameManager.Instance.itemPurchase == "corner"){
		
			// Levels stop at 6, so a target above 6 is stored as 6 at once. Otherwise the level
			// climbs by one per second until it passes the target and is then set to it; for
			// example, going from 2 to a target of 4 takes about 2 s.
			if(newUpgradeValue >6){
				GameManager.Instance.cornerBought[localCarValue] = 6;	
				runUpgradeCounter = false;
			}else if(newUpgradeValue >= GameManager.Instance.cornerBought[localCarValue]){
			 	GameManager.Instance.cornerBought[localCarValue]= GameManager.Instance.cornerBought[localCarValue]+(Time.deltaTime*1.0f);
				coinlooper= coinlooper+(100*Time.deltaTime);
				if(coinlooper>10){
					audio.PlayOneShot(coinClip);
					coinlooper=0;
				}
			}else{
				GameManager.Instance.cornerBought[localCarValue] = newUpgradeValue;
				runUpgradeCounter = false;
			}
			coinlooper= coinlooper+(100*Time.deltaTime);
			if(coinlooper>10){
				audio.PlayOneShot(coinClip);
				coinlooper=0;
			}
		}
		
		
		// The brake, accel and speed branches follow the corner branch, each on its own per-car
		// array.
		if(GameManager.Instance.itemPurchase == "brake"){
			if(newUpgradeValue >6){
				GameManager.Instance.breakBought[localCarValue] = 6;	
				runUpgradeCounter = false;
			}else if(newUpgradeValue >= GameManager.Instance.breakBought[localCarValue]){
			 	GameManager.Instance.breakBought[localCarValue]= GameManager.Instance.breakBought[localCarValue]+(Time.deltaTime*1.0f);
				coinlooper= coinlooper+(100*Time.deltaTime);
				if(coinlooper>10){
					audio.PlayOneShot(coinClip);
					coinlooper=0;
				}
			}else{
				GameManager.Instance.breakBought[localCarValue] = newUpgradeValue;
				runUpgradeCounter = false;
				
			}
		}
		
		if(GameManager.Instance.itemPurchase == "accel"){
			
			if(newUpgradeValue >6){
				GameManager.Instance.accelBought[localCarValue] = 6;	
				runUpgradeCounter = false;
			}else if(newUpgradeValue >= GameManager.Instance.accelBought[localCarValue]){
			 	GameManager.Instance.accelBought[localCarValue]= GameManager.Instance.accelBought[localCarValue]+(Time.deltaTime*1.0f);
				coinlooper= coinlooper+(100*Time.deltaTime);
				if(coinlooper>10){
					audio.PlayOneShot(coinClip);
					coinlooper=0;
				}
			}else{
				GameManager.Instance.accelBought[localCarValue] = newUpgradeValue;
				runUpgradeCounter = false;
			}
		}
		
		
		if(GameManager.Instance.itemPurchase == "speed"){
			
			if(newUpgradeValue >6){
				GameManager.Instance.speedBought[localCarValue] = 6;	
				runUpgradeCounter = false;
			}else if(newUpgradeValue >= GameManager.Instance.speedBought[localCarValue]){
			 	GameManager.Instance.speedBought[localCarValue]= GameManager.Instance.speedBought[localCarValue]+(Time.deltaTime*1.0f);
				coinlooper= coinlooper+(100*Time.deltaTime);
				if(coinlooper>10){
					audio.PlayOneShot(coinClip);
					coinlooper=0;
				}
			}else{
				GameManager.Instance.speedBought[localCarValue] = newUpgradeValue;
				runUpgradeCounter = false;
				
			}
		}
		
		
		// Saved on every frame while the upgrade counter runs.
		GameManager.Instance.SaveData();
		
	}
}
