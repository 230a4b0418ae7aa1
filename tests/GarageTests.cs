/*
 * Drives the garage scene through the messages its buttons send and checks panels, labels,
 * cameras, prices and what is spent and saved. Each test seeds progress with Save or PlayerPrefs
 * before Garage builds the scene.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// Takes the first renderer under a car model as the sign that the car is shown.
	/// </summary>
	static bool Shows(GameObject car) { return car.GetComponentsInChildren<Renderer>()[0].enabled; }

	[Fact]
	public void SwappingCarsShowsOnlyTheChosenOneWithItsPriceAndWrapsAtBothEnds()
	{
		Save(15000, 420, 3);
		PlayerPrefs.SetInt("_carsUnlocked3", 1);
		MainCameraAnimControls garage = Garage();
		// Stepping back from car 0 wraps to the last car, whose price is in credits.
		garage.SendMessage("SwapCarBack");
		Assert.Equal(Levels.Cars - 1, garage.localCarValue);
		Assert.Equal("450 CREDITS", Text("Label(CarCost)"));
		// Two steps back reach car 6, which must be the only car shown.
		garage.SendMessage("SwapCarBack");
		Assert.Equal("160 CREDITS", Text("Label(CarCost)"));
		Assert.True(Shows(garage.carModel[6]));
		Assert.Single(garage.carModel, car => Shows(car));
		Renderer paint = garage.carModel[6].transform.FindChild("Paint").renderer;
		Assert.Equal("Paint6", paint.material.name);
		// The paint uses its own material, named Paint6, not the stored carMaterial[6] object.
		Assert.NotSame(garage.carMaterial[6], paint.material);
		// Going forward past the last car wraps to car 0, which is still locked and priced in
		// cash, so the modify button stays hidden.
		garage.SendMessage("SwapForward");
		garage.SendMessage("SwapForward");
		Assert.Equal(0, garage.localCarValue);
		Assert.Equal("BUY $ 8000", Text("Label(CarCost)"));
		Assert.False(garage.modifyButton.active);
		// Three more steps reach car 3, unlocked above: no price is shown, buy is hidden, and the
		// choice is saved under _carIndex.
		for (int i = 0; i < 3; i++) garage.SendMessage("SwapForward");
		Assert.Equal(" ", Text("Label(CarCost)"));
		Assert.True(garage.modifyButton.active && garage.continueButton.active && !garage.buyCarButton.active);
		Assert.Equal(3, PlayerPrefs.GetInt("_carIndex"));
	}

	[Fact]
	public void PanelsSwapAndTheCameraClipPlaysBothWays()
	{
		MainCameraAnimControls garage = Garage();
		AnimationState clip = garage.animation["Camera_HUDmotion001"];
		Assert.True(garage.camera2.enabled && !garage.maincamera.enabled);
		// The track panel plays the camera clip forward and hands over from camera2 to maincamera.
		garage.SendMessage("ActivateTracks");
		Assert.True(garage.tracksUI.active && !garage.carUI.active);
		Assert.True(clip.enabled && clip.speed == 1);
		Assert.True(garage.maincamera.enabled && !garage.camera2.enabled);
		// Going back replays the clip in reverse from its end; camera2 comes back between 1.9 and
		// 2.1 seconds later.
		garage.SendMessage("ActivateCar");
		Assert.True(garage.carUI.active && !garage.tracksUI.active);
		Assert.Equal(-1, clip.speed);
		Assert.Equal(clip.length, clip.time);
		Levels.Frames(1.9f);
		Assert.False(garage.camera2.enabled);
		Levels.Frames(0.2f);
		Assert.True(garage.camera2.enabled);
		// The upgrade panel uses a second clip, played forward on the way in and reversed on the
		// way out.
		garage.SendMessage("ModifyCar");
		Assert.True(garage.upgradeUI.active && garage.animation["Camera_HUDmotion002"].speed == 1);
		garage.SendMessage("ModifyReturnCar");
		Assert.True(garage.carUI.active && !garage.upgradeUI.active && garage.animation["Camera_HUDmotion002"].speed == -1);
		garage.SendMessage("OnCreditsClicked");
		Assert.True(garage.iapUI.active && !garage.carUI.active);
		garage.SendMessage("OnMainMenuClicked");
		// The builder is cleared before the loading frame; the menu load goes through
		// Loading_Scene with MainMenu saved as the target.
		Engine.levelBuilder = null;
		Engine.Frame(0.1f);
		Assert.Equal("Loading_Scene", Engine.loadedLevel);
		Assert.Equal("MainMenu", PlayerPrefs.GetString("loadScene"));
	}

	[Fact]
	public void ConfirmingPaysForCarsDriversAndUpgradesThatThePlayerCanAfford()
	{
		// 50000 cash covers every cash price below; 420 credits cover car 6 (160) but not car 7
		// (450).
		Save(50000, 420, 3);
		MainCameraAnimControls garage = Garage();
		garage.SendMessage("ActivateConfirmCar");
		Assert.True(garage.infoUI.active && !garage.carUI.active);
		garage.SendMessage("ConfirmPurchase");
		Assert.True(garage.carUI.active && !garage.infoUI.active);
		Assert.Equal(" ", Text("Label(CarCost)"));
		Levels.Frames(1);
		Assert.Equal(42000, Game._pcash);
		Assert.Equal(1, Game._carsUnlocked[0]);

		garage.SendMessage("SwapCarBack");
		garage.SendMessage("SwapCarBack");
		garage.SendMessage("ActivateConfirmCar");
		garage.SendMessage("ConfirmPurchase");
		Levels.Frames(1);
		// Car 6 is paid in credits: 420 - 160 = 260, and cash is untouched.
		Assert.Equal(260, Game._credits);
		Assert.Equal(42000, Game._pcash);
		Assert.Equal(1, Game._carsUnlocked[6]);

		garage.SendMessage("SwapForward");
		garage.SendMessage("ActivateConfirmCar");
		garage.SendMessage("ConfirmPurchase");
		Levels.Frames(1);
		// With 260 credits left, car 7 stays locked and keeps its price on the label.
		Assert.Equal(0, Game._carsUnlocked[7]);
		Assert.Equal(260, Game._credits);
		Assert.Equal("450 CREDITS", Text("Label(CarCost)"));

		// A driver costs 4000 (42000 - 4000 = 38000), and confirming one moves on to the track
		// panel.
		garage.SendMessage("ActivateConfirmDriver");
		garage.SendMessage("ConfirmPurchase");
		Assert.True(garage.tracksUI.active && !garage.infoUI.active);
		Levels.Frames(1);
		Assert.Equal(4, Game._pDrivers);
		Assert.Equal(38000, Game._pcash);

		garage.SendMessage("ModifyCar");
		garage.SendMessage("ActivateUpgradeCorner");
		// This only fills the confirm panel; nothing is bought until ConfirmPurchase, and
		// cancelling returns to the upgrade grid.
		garage.SendMessage("CofirmUpgrade2");
		Assert.Equal("Fast Compound", Text("Label(InfoTitle)"));
		Assert.Equal("Buy $ 700", Text("Label(Confirm)"));
		garage.SendMessage("CancelConfirmUI");
		Assert.True(garage.upgradegridUI.active && !garage.infoUI.active);
		garage.SendMessage("CofirmUpgrade2");
		garage.SendMessage("ConfirmPurchase");
		Levels.Frames(4);
		// 38000 - 700 = 37300, and the upgrade is stored at index 7 both in game state and in
		// prefs.
		Assert.Equal(37300, Game._pcash);
		Assert.Equal(3, Game.cornerBought[7]);
		Assert.Equal(3, PlayerPrefs.GetFloat("cornerBought7"));

		garage.SendMessage("ActivateUpgradeSpeed");
		garage.SendMessage("CofirmUpgrade7");
		garage.SendMessage("ConfirmPurchase");
		Levels.Frames(4);
		Assert.Equal(6, Game.speedBought[7]);
		float cash = Game._pcash;
		// Opening the brake panel alone spends nothing.
		garage.SendMessage("ActivateUpgradeBrake");
		Levels.Frames(1);
		Assert.Equal(0, Game.breakBought[7]);
		Assert.Equal(cash, Game._pcash);
	}

	[Fact]
	public void LabelsShowCashCreditsDriversPricesAndTheTrack()
	{
		Save(15000, 420, 3);
		// tracknum counts from 0, so 3 shows as race 4 of 9.
		PlayerPrefs.SetInt("tracknum", 3);
		MainCameraAnimControls garage = Garage();
		Engine.Frame(0.1f);
		Assert.Equal(" $ 15000", Text("Label(Cash)"));
		Assert.Equal(" CREDITS 420", Text("Label(Credits)"));
		Assert.Equal("X3", Text("Label(DriversLeft)"));
		garage.SendMessage("ActivateTracks");
		Levels.Frames(0.2f);
		Assert.Equal("HIRE DRIVER \n For $4000", Text("Label(DriverCost)"));
		Assert.Equal("PORTUGAL", Text("Label(TrackName)"));
		Assert.Equal("RACE 4 OF 9", Text("Label(TrackNumber)"));
		Assert.Equal("3.7KM", Text("Label(TrackLength)"));
		Assert.Equal("$ 7500", Text("Label(TrackPrize)"));
		garage.SendMessage("ActivateUpgradeBrake");
		// This is changed after the panel opened; the following frame must show it in the labels.
		Game.breakBought[0] = 2;
		Engine.Frame(0.1f);
		Assert.Equal("Increases \n[00FF00]Brakes[-]\n1", Text("Label(UpgradeValue)"));
		Assert.Equal("$ 700", Text("Label(UpgradeCost)"));
	}

	static UISprite Part(int track, string part) { return Find("Track" + track).transform.FindChild(part).GetComponent<UISprite>(); }

	[Fact]
	public void TrackPickerShowsTrophiesOpensAfterGoldAndLoadsTheTrack()
	{
		Save(15000, 420, 3);
		// Gold on track 1 opens track 2; silver on track 2 leaves track 3 locked; place 4 earns no
		// trophy.
		PlayerPrefs.SetInt("track01_place", 1);
		PlayerPrefs.SetInt("track02_place", 2);
		PlayerPrefs.SetInt("track03_place", 4);
		MainCameraAnimControls garage = Garage();
		garage.SendMessage("ActivateTracks");
		Levels.Frames(0.2f);
		Assert.Equal("trophy_gold", Part(1, "Trophy").spriteName);
		Assert.Equal("trophy_silver", Part(2, "Trophy").spriteName);
		// Open tracks tint the corner with blue 1, locked ones with 0.9.
		Assert.Equal(1f, Part(2, "Corner").color.b);
		Assert.False(Part(3, "Trophy").gameObject.active);
		Assert.Equal(0.9f, Part(3, "Corner").color.b);
		Assert.Equal("NEW", Find("Track3").transform.FindChild("UILabel(new)").GetComponent<UILabel>().text);
		Assert.Equal("Tracks02_on", Part(2, "Background").spriteName);
		Assert.Equal("Tracks02_off", Part(3, "Background").spriteName);
		Assert.False(Find("Track3").collider.enabled);
		Levels.Press(Find("Track3"));
		Engine.Frame(0.1f);
		Assert.Null(Engine.loadedLevel);

		// With no drivers left, an open track offers a driver purchase instead of a race.
		Game._pDrivers = 0;
		Levels.Press(Find("Track2"));
		Assert.True(garage.infoUI.active);
		Assert.Equal("driver", Game.itemPurchase);
		Engine.Frame(0.1f);
		garage.SendMessage("ActivateTracks");
		Levels.Frames(0.2f);
		// The load starts when the press is released, not when it begins.
		Find("Track2").SendMessage("OnPress", true);
		Engine.Frame(0.1f);
		Assert.Null(Engine.loadedLevel);
		Find("Track2").SendMessage("OnPress", false);
		Engine.levelBuilder = null;
		Engine.Frame(0.1f);
		Assert.Equal("Loading_Scene", Engine.loadedLevel);
		Assert.Equal("track_02", PlayerPrefs.GetString("loadScene"));
		// track_02 is saved as tracknum 1, counting from 0.
		Assert.Equal(1, PlayerPrefs.GetInt("tracknum"));
	}
}
