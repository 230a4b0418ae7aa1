using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootKeepsTheControllerAndLoadsTheMainMenuAfterTwoSeconds()
	{
		Levels.Boot();
		GameController controller = GameController.instance;
		Levels.Frames(1.9f);
		Assert.Null(Engine.loadedLevel);
		Levels.Frames(0.2f);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.True(controller == GameController.instance && controller.gameObject.active);
		Assert.Equal(4, controller.track01_place);
		Assert.Equal(4, controller.track10_place);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.False(iPhoneSettings.screenCanDarken);
		Assert.Equal(2f, controller.FixAcceleration(new Vector3(1, 2, 3)).y, 3);
	}
}
