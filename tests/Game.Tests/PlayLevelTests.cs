using System;
using System.IO;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// Playing a level: the level scrolls, the player's ship moves inside the screen and turns round, the
// HUD, the graphics styles, the pause, and the win at the level's end.
public class PlayLevelTests
{
	// The ship's box (2 long, 1 wide, lying along x) is wholly on the screen: 60 pixels a world unit.
	static void AssertWhollyOnScreen(Vector2 p)
	{
		Assert.InRange(p.x, 60 - 0.5f, Screen.width - 60 + 0.5f);
		Assert.InRange(p.y, 30 - 0.5f, Screen.height - 30 + 0.5f);
	}

	// Holds the key, checking the ship at every frame.
	static void HoldWatching(KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		for (int i = 0; i < frames; i++)
		{
			Frames(1);
			AssertWhollyOnScreen(Ship.pos2D);
		}
		Input.SetKey(key, false);
		Frames(1);
	}

	static void Near(float expected, float actual, float tolerance)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	[Fact]
	public void PlayingALevelScrollsItMovesTheShipInsideTheScreenAndEndsInTheWinOutro()
	{
		Start();
		SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME = SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME = string.Empty;
		ToLevel("2-Campaign", "Everyone has to die", 1);
		Assert.Equal("Mule", Logic.player.ship.Def.ID);
		Assert.Equal("Points 0", Gui("HUD.points").text);
		Assert.Equal("Lives 4", Gui("HUD.lives").text);
		Assert.Equal("Bombs 2", Gui("HUD.bombs").text);
		Assert.Equal("Health 150", Gui("HUD.health").text);

		// The ship waits off the left of the screen; once the fade has gone it flies in to its start.
		Assert.True(Ship.introRunning);
		Assert.True(Ship.pos2D.x < 0);
		RunUntil(() => !Ship.introRunning, 300);
		Assert.Null(Gui("GameFadeIn.panel"));
		Assert.Null(GameObject.Find("ShipIntroPathScript"));
		Near(Screen.width * PlayerViewShip.START_SCREEN_X, Ship.pos2D.x, 1);
		Near(Screen.height / 2f, Ship.pos2D.y, 1);

		// The level's clock and scroll run (E1 scrolls 5 units a second); the camera follows the
		// scroll and carries the ship with it.
		float time = Level.timeLine.time;
		float scroll = Level.scroll;
		Vector2 onScreen = Ship.pos2D;
		Frames(60);
		Near(time + 1, Level.timeLine.time, 0.01f);
		Near(scroll + 5, Level.scroll, 0.01f);
		Near(Level.viewCentre, Camera.main.transform.position.x, 0.01f);
		Near(onScreen.x, Ship.pos2D.x, 1);
		Near(onScreen.y, Ship.pos2D.y, 1);

		// The arrows move it at its Speed, 8 for the Mule: half a second to the right is 4 units.
		float x = Ship.position.x - Level.viewCentre;
		Hold(KeyCode.RightArrow, 30);
		Near(x + 4, Ship.position.x - Level.viewCentre, 0.01f);
		Assert.Equal(0f, Ship.position.z);

		// Held on, they take it to each edge of the screen and no further; across the level the
		// camera follows it to the game area's edge (14 units across, 12 on the screen).
		HoldWatching(KeyCode.UpArrow, 240);
		Near(Screen.height - 30, Ship.pos2D.y, 1);
		Near(1, Camera.main.transform.position.z, 0.01f);
		HoldWatching(KeyCode.LeftArrow, 300);
		Near(60, Ship.pos2D.x, 1);
		HoldWatching(KeyCode.DownArrow, 300);
		Near(30, Ship.pos2D.y, 1);
		Near(-1, Camera.main.transform.position.z, 0.01f);
		HoldWatching(KeyCode.RightArrow, 300);
		Near(Screen.width - 60, Ship.pos2D.x, 1);

		// Space turns it round and back; the level counts the flips.
		float flips = SyderRetroStats.Self.GetLevelStat("PlayerFlipCount").floatValue;
		Assert.Equal(1, Ship.direction);
		Press(KeyCode.Space);
		Assert.Equal(-1, Ship.direction);
		Near(270, Ship.gameObject.transform.eulerAngles.y, 0.01f);
		Press(KeyCode.Space);
		Assert.Equal(1, Ship.direction);
		Near(90, Ship.gameObject.transform.eulerAngles.y, 0.01f);
		Assert.Equal(flips + 2, SyderRetroStats.Self.GetLevelStat("PlayerFlipCount").floatValue);

		// The chunk colliders tell which chunk the ship is over.
		Assert.Equal(Mathf.FloorToInt(Ship.position.x / 20), ChunkColliderScript.CurrentPlayerChunk.index);

		// V moves to the next graphics style, and the main camera takes that style's colour
		// reduction in place of the last one.
		Assert.Equal("MODERN", CameraManager.Self.selectedName);
		Assert.Empty(Camera.main.gameObject.GetComponents<ColorReductionEffect>());
		Press(KeyCode.V);
		Assert.Equal("Hipster", CameraManager.Self.selectedName);
		ColorReductionEffect effect = Assert.Single(Camera.main.gameObject.GetComponents<ColorReductionEffect>());
		Assert.Equal("hipster", effect.textureRamp.name);
		Assert.Equal(640, effect.wid);
		Assert.Equal(480, effect.hei);
		Press(KeyCode.V);
		Assert.Equal("Gray2bit", CameraManager.Self.selectedName);
		effect = Assert.Single(Camera.main.gameObject.GetComponents<ColorReductionEffect>());
		Assert.Equal("Grayscale_2bit_palette_color_test_chart", effect.textureRamp.name);

		// The level is won once it has scrolled to its last chunk (9 chunks of 20 at 5 a second) and
		// its last wave, which starts there, is gone: the logic goes to the win outro, which leads to
		// the folder's next level.
		RunUntil(() => LogicState is SyderRetroLogicState_LevelOutro_Win, 60 * 40);
		Assert.Equal(Level.scrollEnd, Level.scroll);
		Near(40.45f, Level.timeLine.time, 0.05f);
		Assert.Equal("E2-thelongwayhome", SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME);
		Assert.Equal("SyderRetroLogicState_LevelIntro", SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME);
	}

	[Fact]
	public void EscapeFreezesTheLevelNoResumesItAndYesEndsTheRunAtLevelSelection()
	{
		Start();
		ToLevel("2-Campaign", "The Long Way Home");
		RunUntil(() => !Ship.introRunning, 300);
		Press(KeyCode.Space);
		Assert.Equal(1f, SyderRetroStats.Self.GetLevelStat("PlayerFlipCount").floatValue);
		float globalFlips = SyderRetroStats.Self.GetGlobalStat("PlayerFlipCount").floatValue;
		Vector3 cameraAt = Camera.main.transform.position;

		// Escape opens the modal and freezes the level: its clock, the ship and the camera; the modal
		// still slides in, as tweens run through a pause.
		Press(KeyCode.Escape);
		Assert.True(SyderRetroGame.current.paused);
		Assert.Equal("Yes", Gui("Modal.modalBt1").text);
		Assert.Equal("No", Gui("Modal.modalBt2").text);
		float time = Level.timeLine.time;
		Vector3 shipAt = Ship.position;
		cameraAt = Camera.main.transform.position;
		Hold(KeyCode.UpArrow, 60);
		Press(KeyCode.Space);
		Assert.Equal(time, Level.timeLine.time);
		Assert.Equal(shipAt, Ship.position);
		Assert.Equal(-1, Ship.direction);
		Assert.Equal(cameraAt, Camera.main.transform.position);
		Assert.Equal((Screen.width - 640) / 2f, Gui("Modal.modalWindow").screenRect.x);

		// No resumes.
		Click("No");
		Assert.False(SyderRetroGame.current.paused);
		Assert.Null(Gui("Modal.modalBt1"));
		Frames(60);
		Near(time + 1, Level.timeLine.time, 0.05f);

		// A second Escape closes the modal as No does.
		Press(KeyCode.Escape);
		Assert.True(SyderRetroGame.current.paused);
		Press(KeyCode.Escape);
		Assert.False(SyderRetroGame.current.paused);
		Assert.Null(Gui("Modal.modalBt1"));

		// Yes ends the run: the ship has no life left, the level's stats go to the global ones, which
		// are saved, and the level selection comes with the level gone.
		Press(KeyCode.Escape);
		Frames(60);
		Click("Yes");
		Assert.IsType<SyderRetroLogicState_LevelSelection>(LogicState);
		Assert.IsType<SyderRetroViewState_LevelSelection>(ViewState);
		Assert.False(SyderRetroGame.current.paused);
		Assert.Equal(0f, Logic.player.ship.attributes.GetAttribute("LifeNumber").floatValue);
		Assert.Equal(globalFlips + 1, SyderRetroStats.Self.GetGlobalStat("PlayerFlipCount").floatValue);
		Assert.Equal(0f, SyderRetroStats.Self.GetLevelStat("PlayerFlipCount").floatValue);
		Assert.Contains("PlayerFlipCount=" + (globalFlips + 1) + ";", EvilPlayerPrefs.GetString(SyderRetroStats.GLOBALSTATS_KEY));
		Assert.Null(PlayerViewShip.current);
		Assert.Null(InGameHUD.current);
		Assert.Null(Gui("HUD.points"));
		Assert.Null(GameObject.Find("Chunk 0"));
		time = Level.timeLine.time;
		Frames(120);
		Assert.Equal(time, Level.timeLine.time);
		Assert.Equal(new[] { "Everyone has to die", "The Long Way Home", "Back" }, ButtonTexts());
	}

	static void PlayLevel(string name)
	{
		SyderRetroLogicState_Game.LEVELNAME = name;
		((SyderRetroLogicState)LogicState).Change(new SyderRetroLogicState_Game(Logic));
		Assert.IsType<SyderRetroViewState_Game>(ViewState);
	}

	[Fact]
	public void ALevelIsWonAtItsEndWithNoWaveLeftAndAfterTheFolderLastTheGameEnds()
	{
		string assets = CopyOfAssets();
		string folder = Path.Combine(assets, "Resources", "DefsMobile", "Levels", "9-Rules");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "L0-noscene.xml"), "<Level Title=\"No scene\" Scroll=\"5\" Length=\"3\"/>");
		File.WriteAllText(Path.Combine(folder, "L1-withwave.xml"), "<Level Title=\"With a wave\" Scene=\"E1\" Scroll=\"40\" Length=\"2\">\n"
			+ "\t<Wave wave=\"Fighters\" absoluteChunk=\"1\" direction=\"left\" powerUp=\"Bomb\" />\n</Level>");
		File.WriteAllText(Path.Combine(folder, "L2-short.xml"), "<Level Title=\"Short\" Scene=\"E1\" Scroll=\"40\" Length=\"2\"/>");
		Start(assets);
		try
		{
			SyderRetroDef.Self.SetLevelFolder("9-Rules");

			Assert.Throws<InvalidOperationException>(() => LevelLogic.CreateFromXML("L0-noscene"));

			Logic.player = new Player();
			Logic.player.ship = (PlayerLogicShip)GenericLogicShip.CreateFromFile<PlayerLogicShip>("Dart");

			// At its end, with the wave that its last chunk starts still running, the level waits.
			PlayLevel("L1-withwave");
			LevelLogic level = Level;
			Assert.False(level.IsWon());
			RunUntil(() => level.isEndReached, 120);
			Frames(60);
			Assert.Equal(level.scrollEnd, level.scroll);
			Assert.Single(level.waves);
			Assert.False(level.IsWon());
			Assert.IsType<SyderRetroLogicState_Game>(LogicState);

			// With none, it is won there; after the folder's last level the end of the game follows,
			// with no next level.
			SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME = SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME = "unset";
			PlayLevel("L2-short");
			level = Level;
			RunUntil(() => LogicState is SyderRetroLogicState_LevelOutro_Win, 120);
			Near(0.5f, level.timeLine.time, 0.02f);
			Assert.Same(level, LevelLogic.current);
			Assert.Equal(string.Empty, SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME);
			Assert.Equal("SyderRetroLogicState_EndGame", SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME);

			// Any other level is followed by the next of its folder.
			LevelLogic.SetNextAfterWin("L1-withwave");
			Assert.Equal("L2-short", SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME);
			Assert.Equal("SyderRetroLogicState_LevelIntro", SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME);
		}
		finally
		{
			SyderRetroDef.Self.SetLevelFolder(null);
		}
	}
}
