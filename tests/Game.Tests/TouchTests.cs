using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// Playing on a touch device: the touch areas of Android, the joystick and on-screen buttons of iOS.
public class TouchTests
{
	static void Tap(float x, float y, int finger = 0)
	{
		Touch(TouchPhase.Began, x, y, finger);
		Touch(TouchPhase.Ended, x, y, finger);
	}

	static void Swipe(float fromX, float toX)
	{
		Touch(TouchPhase.Began, fromX, 200);
		Touch(TouchPhase.Moved, toX, 200);
		Touch(TouchPhase.Ended, toX, 200);
	}

	[Fact]
	public void OnAndroidASwipeAndATapChooseTheShipAndTheAreasPlayTheLevel()
	{
		Start(platform: RuntimePlatform.Android);
		Assert.IsType<SyderInputManager_MOBILE>(Logic.input);
		ToShipSelection("2-Campaign", "Everyone has to die");
		Assert.Equal("Dart", Logic.player.ship.Def.ID);
		Swipe(900, 500);
		Assert.Equal("Mule", Logic.player.ship.Def.ID);
		Tap(640, 200);
		ThroughIntro();
		RunUntil(() => !Ship.introRunning, 300);

		// A finger that went down elsewhere does not turn the ship where it lifts.
		Touch(TouchPhase.Began, 800, 540);
		Touch(TouchPhase.Ended, 300, 630);
		Frames(1);
		Assert.Equal(1, Ship.direction);

		// A drag up in the move area (the lower right quarter) takes the ship up.
		float y = Ship.pos2D.y;
		Touch(TouchPhase.Began, 800, 540);
		Touch(TouchPhase.Moved, 800, 450);
		Frames(30);
		Assert.True(Ship.pos2D.y > y + 100);
		Touch(TouchPhase.Ended, 800, 450);

		// Fire (lower left) and bomb (above it) are pressed while held.
		Touch(TouchPhase.Began, 80, 630, 1);
		Touch(TouchPhase.Began, 160, 450, 2);
		Assert.True(Logic.input.FireButtonPressed);
		Assert.True(Logic.input.BombButtonPressed);
		Touch(TouchPhase.Ended, 80, 630, 1);
		Touch(TouchPhase.Ended, 160, 450, 2);
		Assert.False(Logic.input.FireButtonPressed);
		Assert.False(Logic.input.BombButtonPressed);

		// The bomb fired the Mule's beam, which keeps the ship from turning for its two seconds.
		Tap(300, 630);
		Frames(1);
		Assert.Equal(1, Ship.direction);
		Frames(125);

		// The switch area turns the ship; the top corners change the style and pause.
		Tap(300, 630);
		Frames(1);
		Assert.Equal(-1, Ship.direction);
		Tap(1264, 16);
		Assert.Equal("Hipster", CameraManager.Self.selectedName);
		Tap(10, 10);
		Assert.True(SyderRetroGame.current.paused);
	}

	[Fact]
	public void MShowsAndHidesTheOnScreenButtonsWhosePressesTheIPhoneManagerReads()
	{
		Start(platform: RuntimePlatform.IPhonePlayer);
		Assert.IsType<SyderInputManager_IPHONE>(Logic.input);
		ToLevel("2-Campaign", "Everyone has to die");
		RunUntil(() => !Ship.introRunning, 300);

		// The level shows them: a fifth of the screen's height, at most the dpi (96), at the lower right.
		Assert.Equal(new Rect(1088, 624, 96, 96), Gui("Controls.btnFireBomb").screenRect);
		Assert.Equal(new Rect(1184, 528, 96, 96), Gui("Controls.btnFlip").screenRect);
		Assert.Equal(new Rect(2, 2, 64, 64), Gui("Controls.btnPause").screenRect);
		Press(KeyCode.M);
		Assert.Null(Gui("Controls.btnFlip"));
		Press(KeyCode.M);
		Assert.NotNull(Gui("Controls.btnFlip"));

		// The special button's press drops a bomb (the game reads it once); the Dart's blast keeps
		// the ship from turning for its two seconds.
		ClickAt(1136, 672);
		Assert.Equal(2f, Logic.player.ship.attributes.GetAttribute("BombNumber").floatValue);
		Assert.False(Logic.input.BombButtonPressed);
		Frames(125);
		ClickAt(1232, 576);
		Assert.Equal(-1, Ship.direction);
		// Also where the HUD's points lie over it.
		ClickAt(34, 34);
		Assert.True(SyderRetroGame.current.paused);
	}

	[Fact]
	public void AnAreaFollowsOnlyTheFingerThatLastBeganInIt()
	{
		Start(platform: RuntimePlatform.Android);
		ToLevel("2-Campaign", "Everyone has to die");
		Touch(TouchPhase.Began, 80, 630, 1);
		Touch(TouchPhase.Began, 90, 640, 2);
		Touch(TouchPhase.Ended, 80, 630, 1);
		Assert.True(Logic.input.FireButtonPressed);
		Touch(TouchPhase.Ended, 90, 640, 2);
		Assert.False(Logic.input.FireButtonPressed);

		// A finger moving elsewhere leaves the move area's finger alone.
		Touch(TouchPhase.Began, 800, 540, 3);
		Touch(TouchPhase.Moved, 890, 540, 3);
		Touch(TouchPhase.Began, 300, 400, 4);
		Touch(TouchPhase.Moved, 300, 200, 4);
		Assert.Equal(new Vector3(0, 1, 0), Logic.input.MoveVector);
	}

	[Fact]
	public void TheJoystickMovesTheShipOnlyPastAFifthOfItsReach()
	{
		Start(platform: RuntimePlatform.IPhonePlayer);
		ToLevel("2-Campaign", "Everyone has to die");
		RunUntil(() => !Ship.introRunning, 300);
		Touch(TouchPhase.Began, 300, 400);
		Touch(TouchPhase.Moved, 300, 417);
		Assert.Equal(Vector3.zero, Logic.input.MoveVector);
		Touch(TouchPhase.Moved, 300, 445);
		Assert.Equal(new Vector3(0.5f, 0, 0), Logic.input.MoveVector);
		float y = Ship.pos2D.y;
		Frames(30);
		Assert.True(Ship.pos2D.y < y - 50);
	}
}
