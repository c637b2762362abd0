/*
 * Drives the Options and Credits screens from the main menu with clicks, key presses and frame
 * waits. Options are written to a file in the settings folder, and a second Start over the same
 * folder reads them back.
 */
using System.IO;
using System.Linq;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// Options and Credits, reached from the main menu as a player would.
public class MenuScreensTests
{
	/// <summary>
	/// Clicks the first visible button whose text starts with buttonStart, waiting 20 frames after
	/// each click so the label is refreshed.
	/// </summary>
	static void ClickEvery(string buttonStart, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Click(ButtonTexts().First(t => t.StartsWith(buttonStart)));
			Frames(20);
		}
	}

	[Fact]
	public void OptionsChangedOnScreenAreSavedAndReadBackAtTheNextStart()
	{
		// The same folder is passed to both Starts, so the second run reads the first run's file.
		string data = Scene.TempDir();
		Start(data: data);
		Click("Options");
		Frames(60);
		ClickEvery("difficulty", 2);
		ClickEvery("music volume", 5);
		Assert.Contains("music volume: 10", ButtonTexts());
		// Five clicks take music from 5 to 10; three more end at 2, so the value wraps to 0 after
		// 10. One fx click takes 5 to 6.
		ClickEvery("music volume", 3);
		ClickEvery("fx volume", 1);
		Assert.Equal(new[] { "difficulty: Easy", "music volume: 2", "fx volume: 6", "Back" }, ButtonTexts());
		// A music setting of 2 becomes an audio volume of 0.2.
		Assert.Equal(0.2f, GameObject.Find("_Music").audio.volume, 3);
		Click("Back");
		Frames(60);
		Assert.IsType<SyderRetroLogicState_MainMenu>(LogicState);
		// Single fails unless the settings folder holds exactly one file.
		string saved = File.ReadAllText(Directory.GetFiles(data).Single());
		Assert.Contains("\"MusicVolume\":\"2\"", saved);
		Assert.Contains("\"Difficulty\":\"0\"", saved);

		Start(data: data);
		Assert.Equal(0.2f, GameObject.Find("_Music").audio.volume, 3);
		Click("Options");
		Frames(60);
		Assert.Equal(new[] { "difficulty: Easy", "music volume: 2", "fx volume: 6", "Back" }, ButtonTexts());
	}

	[Fact]
	public void LoadFallsBackToTheDefaultDifficultyAndReadsTheFullScreenFlagBack()
	{
		Start();
		// On a fresh settings folder, loading replaces any difficulty with the configured default.
		OptionsManager.difficulty = 2;
		OptionsManager.loadOptions(false);
		Assert.Equal(SyderRetroDef.Self.Config.DifficultyDefault, OptionsManager.difficulty);
		foreach (bool full in new[] { true, false })
		{
			// For each flag: save it, set the screen to the opposite, then load with true; the
			// saved flag must come back.
			OptionsManager.saveOptions(Screen.currentResolution, full, 5, 3, 4);
			Screen.fullScreen = !full;
			OptionsManager.loadOptions(true);
			Assert.Equal(full, Screen.fullScreen);
		}
	}

	[Fact]
	public void CreditsShowTheTextAndEscapeGoesBackToTheMainMenu()
	{
		Start();
		Click("Credits");
		Frames(30);
		Assert.IsType<SyderRetroViewState_Credits>(ViewState);
		Assert.Equal(Localization.Self.Get("Credits_Text"), Gui("Credits.text").text);
		Press(KeyCode.Escape);
		Frames(60);
		Assert.IsType<SyderRetroViewState_MainMenu>(ViewState);
		Assert.Null(Gui("Credits.text"));
		Assert.Contains("Credits", ButtonTexts());
	}
}
