/*
 * Checks small standalone components by creating bare objects with Levels.Make, wiring fields by
 * hand, activating them and stepping frames of known length. Each test reads back the visible
 * result: a sprite name, a camera rect, Euler angles, log output, or whether the prefs file
 * exists.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void SpriteAnimationStepsEachFrameDurationAndLoopsOrHides()
	{
		GameObject go = Levels.Make("Anim");
		UISprite sprite = go.AddComponent<UISprite>();
		AnimatedSpriteNGUI anim = go.AddComponent<AnimatedSpriteNGUI>();
		// With 0.1-second frames, a first step of 0.15 s lands on "b", the next 0.1 s on "c", and
		// looping wraps back to "a".
		anim.frames = new[] { "a", "b", "c" };
		anim.frameDuration = 0.1f;
		anim.isLoop = true;
		Levels.Activate();
		Engine.Frame(0.15f);
		Assert.Equal("b", sprite.spriteName);
		Engine.Frame(0.1f);
		Assert.Equal("c", sprite.spriteName);
		Engine.Frame(0.1f);
		Assert.Equal("a", sprite.spriteName);
		Assert.True(go.active);
		// Without looping, running past the last frame deactivates the object.
		anim.isLoop = false;
		Levels.Frames(0.3f);
		Assert.False(go.active);
	}

	[Fact]
	public void ViewportCameraSpansItsCornersAndTiledSpriteReportsTiled()
	{
		// Sets an 800×600 screen so the corner positions below map to known viewport fractions.
		UnityEngine.Screen.width = 800;
		UnityEngine.Screen.height = 600;
		Levels.Make("Source").AddComponent<Camera>().tag = "MainCamera";
		Camera viewport = Levels.Make("Viewport").AddComponent<Camera>();
		UIViewport view = viewport.gameObject.AddComponent<UIViewport>();
		view.topLeft = Levels.Make("TopLeft").transform;
		view.bottomRight = Levels.Make("BottomRight").transform;
		view.topLeft.position = new Vector3(100, 400, 0);
		view.bottomRight.position = new Vector3(300, 200, 0);
		Levels.Activate();
		Engine.Frame(0.1f);
		// x = 100/800 = 0.125, width = (300−100)/800 = 0.25, and y and height are both 200/600,
		// taken from the bottom corner and the 400−200 span.
		Assert.Equal(new Rect(0.125f, 200f / 600, 0.25f, 200f / 600), viewport.rect);
		Assert.Equal(200f / 600, viewport.orthographicSize, 4);
		Assert.Equal(UISprite.Type.Tiled, Levels.Make("Tiles").AddComponent<UITiledSprite>().type);
	}

	[Fact]
	public void GearTurnsRotSpeedDegreesASecondReversedByIsReverse()
	{
		GearRot gear = Levels.Make("Gear").AddComponent<GearRot>();
		gear.rotSpeed = 90;
		gear.isYRot = true;
		GearRot back = Levels.Make("Back").AddComponent<GearRot>();
		back.rotSpeed = 90;
		back.isReverse = true;
		Levels.Activate();
		// One second at 90 degrees a second gives 90 about y for the isYRot gear, while the
		// reversed gear turns −90 about z, which reads as 270.
		Levels.Frames(1, 0.25f);
		Assert.Equal(90f, gear.transform.eulerAngles.y, 2);
		Assert.Equal(270f, back.transform.eulerAngles.z, 2);
		Assert.Equal(0f, back.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void BackKeyQuitsThePurchaseScreenAndOneAdShowsAtStart()
	{
		Levels.Make("Purchase").AddComponent<PurchaseNavigation>();
		Levels.Make("Ads").AddComponent<RMEventListener_Pritevio>();
		Levels.Activate();
		// Across 0.3 s of frames the ad listener must log exactly one fullscreen-ad line.
		string output = Output(() => Levels.Frames(0.3f));
		Assert.Single(output.Split('\n'), line => line.Contains("fullscreen ad shown"));
		// The prefs file appears only after Escape is pressed, which shows that the back key saves
		// before quitting.
		Assert.False(System.IO.File.Exists(prefsFile));
		Input.PressKey(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.True(System.IO.File.Exists(prefsFile));
	}
}
