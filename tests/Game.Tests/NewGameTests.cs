/*
 * Walks a new game the way a player would, from the main menu through campaign and level
 * selection, player creation and ship selection into the level intro and the game state. Screens
 * are driven through Play's clicks, key presses and frame waits, and checked by view state, logic
 * state, button texts and named GUI components. Some checks come right after an input, showing
 * that the state changes at once; others wait for transitions to finish.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// New game: campaign selection, level selection, player creation, ship selection and the level intro,
// driven as a player would through the host's scene.
public class NewGameTests
{
	// The name, speed, armor, weapon and special labels of the ship selection, once typed out.
	static void AssertShipShown(string fullName, string speed, string armor, string weapon, string special)
	{
		Assert.Equal(fullName, Gui("SelectedShipGUI.footerMainPanelTitle").text);
		Assert.Equal(speed, Gui("SelectedShipGUI.Speed_0_0_Value").text);
		Assert.Equal(armor, Gui("SelectedShipGUI.Armor_1_0_Value").text);
		Assert.Equal(weapon, Gui("SelectedShipGUI.Weapon_0_1_Value").text);
		Assert.Equal(special, Gui("SelectedShipGUI.Special_1_1_Value").text);
	}

	/// <summary>
	/// Reads the image's private _texture field by reflection, so the test can compare the
	/// texture's name with the intro step's image.
	/// </summary>
	static Texture ImageOf(EvilGuiComponent image)
	{
		return (Texture)typeof(EvilGuiImage).GetField("_texture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(image);
	}

	[Fact]
	public void NewGameWalksFromTheMainMenuThroughTheIntroIntoTheGame()
	{
		Start();
		Click("New Game");
		Frames(120);
		Assert.IsType<SyderRetroViewState_MainMenu_CampaignSelection>(ViewState);
		Assert.Equal(new[] { "Arcade", "Campaign", "Back" }, ButtonTexts());

		Click("Campaign");
		Frames(120);
		Assert.IsType<SyderRetroViewState_LevelSelection>(ViewState);
		Assert.Equal(new[] { "Everyone has to die", "The Long Way Home", "Back" }, ButtonTexts());

		Click("Everyone has to die");
		// Clicking a level sets the static LEVELNAME to the level's file name and switches to
		// player creation before any frame runs.
		Assert.Equal("E1-everyonehastodie", SyderRetroLogicState_Game.LEVELNAME);
		Assert.IsType<SyderRetroViewState_PlayerCreation>(ViewState);
		Frames(40);
		// Return moves to ship selection at once and creates the player.
		Press(KeyCode.Return);
		Assert.IsType<SyderRetroViewState_ShipSelection>(ViewState);
		Assert.NotNull(Logic.player);

		Frames(60);
		AssertShipShown("Dart Interceptor", "good", "poor", "average", "Shield Bomb");
		Assert.IsType<PlayerLogicShip_Dart>(Logic.player.ship);
		// Each arrow changes both the labels and the logic ship's class.
		Press(KeyCode.RightArrow);
		Frames(60);
		AssertShipShown("Mule Heavy Gunship", "poor", "good", "good", "Flak Burst");
		Assert.IsType<PlayerLogicShip_Mule>(Logic.player.ship);
		Press(KeyCode.LeftArrow);
		Frames(60);
		AssertShipShown("Dart Interceptor", "good", "poor", "average", "Shield Bomb");
		Assert.IsType<PlayerLogicShip_Dart>(Logic.player.ship);

		// The Dart selector's engine child stays hidden until launch; Return enables it, but the
		// view stays in ship selection until the transition ends.
		Renderer engine = GameObject.Find("ShipSelector_Dart2(Clone)").transform.GetChild(0).gameObject.renderer;
		Assert.Equal("Engine", engine.gameObject.name);
		Assert.False(engine.enabled);
		Press(KeyCode.Return);
		Assert.True(engine.enabled);
		Assert.IsType<SyderRetroViewState_ShipSelection>(ViewState);

		List<string> log = new List<string>();
		// Registered here so only lines from the launch on are counted; the test later expects
		// exactly one play-logged line.
		Application.RegisterLogCallback((text, trace, type) => log.Add(text));
		RunUntil(() => ViewState is SyderRetroViewState_LevelIntro, 300);
		Assert.Equal("Everyone has to die", LevelTitleOnScreen());
		IntroStep[] steps = SyderRetroDef.Self.GetIntroDef("E1-intro").steps;
		Assert.Equal(3, steps.Length);
		Frames(60);
		Assert.Null(Gui("ShipSelectionTransition.plane"));
		// Each page shows its localized text and image while the logic stays in the intro; after
		// 40 frames, Return moves to the next page. Past the last page the logic is in the game
		// state.
		foreach (IntroStep step in steps)
		{
			Assert.Equal(Localization.Self.Get(step.Text), Gui("Intro.text").text);
			Assert.Equal(step.Image, ImageOf(Gui("Intro.image")).name);
			Assert.IsType<SyderRetroLogicState_LevelIntro>(LogicState);
			Frames(40);
			Press(KeyCode.Return);
		}
		Assert.StartsWith("The colonies have gone silent.", Localization.Self.Get(steps[0].Text));
		Assert.IsType<SyderRetroLogicState_Game>(LogicState);
		Assert.Null(Gui("Intro.text"));
		Assert.Single(log, l => l.StartsWith("Playtomic: play logged"));
		Assert.NotNull(Gui("GameFadeIn.panel"));
	}

	[Fact]
	public void BackGoesToTheScreenBeforeFromEachScreen()
	{
		Start();
		Click("New Game");
		Frames(120);
		// Escape on campaign selection returns to the main menu.
		Press(KeyCode.Escape);
		Frames(60);
		Assert.IsType<SyderRetroViewState_MainMenu>(ViewState);
		Assert.Contains("New Game", ButtonTexts());

		ToLevelSelection("2-Campaign");
		Press(KeyCode.Escape);
		// The view changes at once on Escape, but the buttons only read correctly after 120
		// frames.
		Assert.IsType<SyderRetroViewState_MainMenu_CampaignSelection>(ViewState);
		Frames(120);
		Assert.Equal(new[] { "Arcade", "Campaign", "Back" }, ButtonTexts());

		Click("Campaign");
		Frames(120);
		Click("The Long Way Home");
		Frames(40);
		Press(KeyCode.Return);
		Frames(60);
		Assert.IsType<SyderRetroViewState_ShipSelection>(ViewState);
		// Ship selection fades to black before it goes back, then the level selection fades in.
		Press(KeyCode.Escape);
		Frames(60);
		// Sixty frames after Escape the view is still ship selection behind a black screen; within
		// 240 frames it reaches level selection, whose fade-in panel is gone 120 frames later.
		Assert.IsType<SyderRetroViewState_ShipSelection>(ViewState);
		Assert.NotNull(Gui("shipSelector.blackScreen"));
		RunUntil(() => ViewState is SyderRetroViewState_LevelSelection, 240);
		Assert.NotNull(Gui("GenericFadeIn.panel"));
		Frames(120);
		Assert.Null(Gui("GenericFadeIn.panel"));
		Assert.Null(Gui("ShipSelectionTransition.plane"));
		Assert.Equal(new[] { "Everyone has to die", "The Long Way Home", "Back" }, ButtonTexts());

		Click("The Long Way Home");
		Frames(40);
		Press(KeyCode.Return);
		Frames(60);
		Press(KeyCode.Return);
		RunUntil(() => ViewState is SyderRetroViewState_LevelIntro, 300);
		Assert.Equal("The Long Way Home", LevelTitleOnScreen());
		Assert.NotNull(Gui("Intro.text"));
		PlayerLogicShip launched = Logic.player.ship;
		// Escape during the intro goes back to ship selection in both view and logic and gives the
		// player a new ship object, shown again as Dart.
		Press(KeyCode.Escape);
		Assert.IsType<SyderRetroViewState_ShipSelection>(ViewState);
		Assert.IsType<SyderRetroLogicState_ShipSelection>(LogicState);
		Assert.Null(Gui("Intro.text"));
		Assert.NotSame(launched, Logic.player.ship);
		Frames(60);
		AssertShipShown("Dart Interceptor", "good", "poor", "average", "Shield Bomb");
	}

	[Fact]
	public void ShipChoiceWrapsBothWays()
	{
		Start();
		ToShipSelection("2-Campaign", "Everyone has to die");
		// Left from Dart gives Wasp, and two rights from Dart also give Wasp, so the choice cycles
		// through three ships.
		Assert.Equal("Dart", Logic.player.ship.Def.ID);
		Press(KeyCode.LeftArrow);
		Assert.Equal("Wasp", Logic.player.ship.Def.ID);
		Assert.IsType<PlayerLogicShip_Wasp>(Logic.player.ship);
		Press(KeyCode.RightArrow);
		Assert.Equal("Dart", Logic.player.ship.Def.ID);
		Press(KeyCode.RightArrow);
		Press(KeyCode.RightArrow);
		Assert.Equal("Wasp", Logic.player.ship.Def.ID);
		Press(KeyCode.RightArrow);
		Assert.Equal("Dart", Logic.player.ship.Def.ID);
		Frames(60);
		AssertShipShown("Dart Interceptor", "good", "poor", "average", "Shield Bomb");
	}

	[Fact]
	public void LevelsAreListedInFileOrderWithTheTitlesOfTheirFiles()
	{
		Start();
		string[] modes = SyderRetroDef.Self.Config.GamesModes;
		Assert.Equal(new[] { "1-Arcade", "2-Campaign" }, modes);
		foreach (string mode in modes)
		{
			// Files are sorted by ordinal name so their order matches the listed buttons; each
			// mode needs at least two levels.
			string[] files = Directory.GetFiles(Path.Combine(Repo, "Assets", "Resources", "DefsMobile", "Levels", mode), "*.xml").OrderBy(f => f, StringComparer.Ordinal).ToArray();
			Assert.True(files.Length >= 2, mode + " has " + files.Length + " levels");
			string[] titles = files.Select(f => (string)XDocument.Load(f).Root.Attribute("Title")).ToArray();
			ToLevelSelection(mode);
			Assert.IsType<SyderRetroViewState_LevelSelection>(ViewState);
			Assert.Equal(titles.Concat(new[] { "Back" }), ButtonTexts());
			// Each level button's tagString is its file name without extension.
			Assert.Equal(files.Select(Path.GetFileNameWithoutExtension), Buttons().Take(files.Length).Select(b => b.tagString));
			// Two Escapes: level selection back to campaign selection, then back to the main menu.
			Press(KeyCode.Escape);
			Press(KeyCode.Escape);
			Frames(120);
			Assert.IsType<SyderRetroViewState_MainMenu>(ViewState);
		}

		// With no level chosen the run starts from the first level of the folder.
		ToShipSelection("1-Arcade", "Rush Hour");
		Assert.Equal("A2-rushhour", SyderRetroLogicState_Game.LEVELNAME);
		// LEVELNAME is cleared and StartGame is called directly instead of pressing Return; the
		// intro view appears at once, with A1-warmup chosen.
		SyderRetroLogicState_Game.LEVELNAME = string.Empty;
		((SyderRetroLogicState_ShipSelection)LogicState).StartGame();
		Assert.IsType<SyderRetroViewState_LevelIntro>(ViewState);
		Assert.Equal("A1-warmup", SyderRetroLogicState_Game.LEVELNAME);
		Assert.Equal("Warm Up", LevelTitleOnScreen());
	}

	[Fact]
	public void ALevelWithoutATitleIsListedByItsFileName()
	{
		// A copy, so the extra level folder does not touch the repository's Assets.
		string assets = CopyOfAssets();
		string folder = Path.Combine(assets, "Resources", "DefsMobile", "Levels", "9-Untitled");
		Directory.CreateDirectory(folder);
		// L2 has no Title attribute and L1 has one. The listing shows L1's title and then L2's
		// file name, in file order.
		File.WriteAllText(Path.Combine(folder, "L2-untitled.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Level Intro=\"E1-intro\">\n</Level>\n");
		File.WriteAllText(Path.Combine(folder, "L1-named.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Level Title=\"Named Level\">\n</Level>\n");
		Start(assets);
		Click("New Game");
		Frames(120);
		// This folder is not among the configured game modes, so it is set directly and
		// GoToNewGame is called on the campaign-selection logic instead of clicking a mode button.
		SyderRetroDef.Self.SetLevelFolder("9-Untitled");
		((SyderRetroLogicState_MainMenu_CampaignSelection)LogicState).GoToNewGame();
		Frames(120);
		Assert.Equal(new[] { "Named Level", "L2-untitled", "Back" }, ButtonTexts());
		Click("L2-untitled");
		Assert.Equal("L2-untitled", SyderRetroLogicState_Game.LEVELNAME);
		Assert.IsType<SyderRetroViewState_PlayerCreation>(ViewState);
	}
}
