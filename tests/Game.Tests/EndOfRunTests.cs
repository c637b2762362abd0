/*
 * Drives whole runs through the Play helpers and checks the outro, end-game, game-over and
 * send-score screens by the names of their GUI components, then the badge and stat arithmetic of
 * SyderRetroStats on its own. Each test calls Start first, which builds a new scene, so the
 * helpers here only ever act on the current one. LoseTheRun expects the game state with the ship
 * in play, and it leaves the view on the score screen, where the send-score tests go on.
 */
using System.Collections.Generic;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// The end of a level and of a run: the outros with their points and badges, the end of the game, the
// game over, sending the score, and the stats that a run leaves to the next. Points and hits come from
// the level stats as kills and hits would count them; a lost life is the player ship's DestroyShip.
public class EndOfRunTests
{
	/// <summary>
	/// Tests write floatValue through this to set health and lives directly instead of playing for
	/// them.
	/// </summary>
	static AttributeLogic Ship(string attribute)
	{
		return Logic.player.ship.attributes.GetAttribute(attribute);
	}

	/// <summary>
	/// Gui gives null for a missing component, so this throws there; the tests check absence with
	/// Gui itself.
	/// </summary>
	static string Text(string name)
	{
		return Gui(name).text;
	}

	// In the level, the last life lost; the lose outro's OK, then the game over, to the score screen.
	static void LoseTheRun(float points)
	{
		SyderRetroStats.Self.LevelStatAdd("Points", points);
		// With one life left DestroyShip leads to the lose outro instead of replaying the level,
		// whatever lives the run had.
		Ship("LifeNumber").floatValue = 1;
		Logic.player.ship.DestroyShip();
		Assert.IsType<SyderRetroViewState_LevelOutro_Lose>(ViewState);
		Press(KeyCode.Return);
		Assert.IsType<SyderRetroViewState_GameOver>(ViewState);
		RunUntil(() => ViewState is SyderRetroViewState_SendScore, 240);
	}

	// The waves fire and ram: once its intro is flown the ship keeps to the top of the level, out of
	// their way.
	static void OutOfTheWaves()
	{
		// At 60 frames a second, 600 frames allow ten seconds for the ship to appear and finish
		// its intro.
		RunUntil(() => PlayerViewShip.current != null && !PlayerViewShip.current.introRunning, 600);
		Hold(KeyCode.UpArrow, 60);
	}

	[Fact]
	public void WinningShowsPointsAndBadgesOkGoesToTheNextIntroAndAfterTheLastLevelTheEndThenTheScore()
	{
		Start();
		ToLevel("1-Arcade", "Warm Up");
		OutOfTheWaves();
		SyderRetroStats.Self.LevelStatAdd("Points", 1000);
		// Low health here shows that the next level restores it to the full 60.
		Ship("Health").floatValue = 10;
		Ship("LifeNumber").floatValue = 2;
		// 60 * 60 frames are a minute of play, time for the level to scroll to its end.
		RunUntil(() => ViewState is SyderRetroViewState_LevelOutro_Win, 60 * 60);
		Assert.Equal("Mission Accomplished", Text("LevelOutro.title"));
		Assert.Equal("1,000", Text("LevelOutro.points.value"));
		Assert.Equal("Dodgy Dancer", Text("LevelOutro.Badge_DodgyDancer.name"));
		// 1,000 points with no sum badges, times 1.25 for Dodgy Dancer, times 2 for Normal, make
		// the 2,500 total.
		Assert.Equal("x1.25", Text("LevelOutro.Badge_DodgyDancer.value"));
		Assert.Null(Gui("LevelOutro.Badge_ArcadeMaster.name"));
		// Normal's badge multiplier is 2.
		Assert.Equal("2,500", Text("LevelOutro.total.value"));

		Press(KeyCode.Return);
		Assert.IsType<SyderRetroLogicState_LevelIntro>(LogicState);
		Assert.Equal("Rush Hour", LevelTitleOnScreen());
		// The transition plane is there right after OK and gone two frames later.
		Assert.NotNull(Gui("LevelOutroTransition.plane"));
		Frames(2);
		Assert.Null(Gui("LevelOutroTransition.plane"));
		// The ship goes on at full health with the lives it had.
		Assert.Equal(60f, Ship("Health").floatValue);
		Assert.Equal(2f, Ship("LifeNumber").floatValue);

		// Played in a retro style, it earns Arcade Master.
		OutOfTheWaves();
		Press(KeyCode.V);
		RunUntil(() => ViewState is SyderRetroViewState_LevelOutro_Win, 60 * 60);
		Assert.Equal("Arcade Master", Text("LevelOutro.Badge_ArcadeMaster.name"));
		Assert.Equal("0", Text("LevelOutro.points.value"));
		// This level adds 0 points, so the total shown is still the first level's 2,500.
		Assert.Equal("2,500", Text("LevelOutro.total.value"));
		Press(KeyCode.Return);
		Assert.IsType<SyderRetroViewState_EndGame>(ViewState);
		Assert.Equal("The End", Text("EndGame.title"));
		Click("OK");
		Assert.IsType<SyderRetroViewState_GameOver>(ViewState);
		RunUntil(() => ViewState is SyderRetroViewState_SendScore, 240);
		// The score is padded with zeros to eight digits.
		Assert.Equal("00002500", Text("SendScore.score"));
	}

	[Fact]
	public void LosingALifeOfSeveralReplaysTheLevelAndLosingTheLastEndsInTheGameOverThenTheScore()
	{
		Start();
		ToLevel("1-Arcade", "Warm Up");
		RunUntil(() => !PlayerViewShip.current.introRunning, 300);
		SyderRetroStats.Self.LevelStatAdd("Points", 300);
		// 12 hits rule out Dodgy Dancer and earn Resilient_L1.
		SyderRetroStats.Self.LevelStatAdd("PlayerHitsCount", 12);
		Ship("Health").floatValue = 0;
		// With RespawnMode 0 the ship's destruction loses the level and leaves the lives as they are.
		SyderRetroOptions.currentDifficulty.RespawnMode = 0;
		// The finally puts RespawnMode back to 1 even if DestroyShip throws, as the difficulty
		// object outlives this test.
		try
		{
			Logic.player.ship.DestroyShip();
		}
		finally
		{
			SyderRetroOptions.currentDifficulty.RespawnMode = 1;
		}
		Assert.IsType<SyderRetroViewState_LevelOutro_Lose>(ViewState);
		Assert.Equal("Mission Failed", Text("LevelOutro.title"));
		Assert.Equal("300", Text("LevelOutro.points.value"));
		Assert.Equal("+250", Text("LevelOutro.Badge_Resilient_L1.value"));
		Assert.Null(Gui("LevelOutro.Badge_DodgyDancer.name"));
		// (300 + 250) times Normal's 2 gives 1,100.
		Assert.Equal("1,100", Text("LevelOutro.total.value"));

		// A life is left: the same level again, the ship at full health and already in place.
		Press(KeyCode.Return);
		Assert.IsType<SyderRetroLogicState_LevelIntro>(LogicState);
		Assert.Equal("Warm Up", LevelTitleOnScreen());
		Assert.Equal(60f, Ship("Health").floatValue);
		Assert.Equal(3f, Ship("LifeNumber").floatValue);
		RunUntil(() => LogicState is SyderRetroLogicState_Game, 600);
		Assert.False(PlayerViewShip.current.introRunning);

		LoseTheRun(100);
		// The second level adds 100 times 2, so 1,100 + 200 = 1,300.
		Assert.Equal("00001300", Text("SendScore.score"));
	}

	[Fact]
	public void TheScoreGoesWithANameAndYesToTheServerAndTheLeaderboardHighlightsItNoSendsNothing()
	{
		StartWithServer();
		foreach (KeyValuePair<string, int> other in new Dictionary<string, int> { { "Bob", 3400 }, { "Cid", 800 } })
		{
			LeaderBoardScore score = new LeaderBoardScore { table = "A1 Warm Up", points = other.Value, playerName = other.Key, shipName = "Wasp" };
			LeaderBoardManager.Self.dataProvider.Save(score, r => { });
			// Two frames let the save's reply come back before the observers are cleared.
			Frames(2);
			LeaderBoardManager.Self.dataProvider.ClearObsevers();
		}

		ToLevel("1-Arcade", "Warm Up");
		LoseTheRun(600);
		EvilGuiText field = (EvilGuiText)Gui("SendScore.textField");
		// The first Return only focuses the name field; no confirmation modal opens yet.
		Press(KeyCode.Return);
		Assert.Null(Gui("Modal.modalWindow"));
		Assert.True(field.hasfocus);
		Input.TypeText("Dan");
		Frames(1);
		Press(KeyCode.Return);
		Frames(60);
		// No sends nothing and goes back to the main menu.
		Click("No");
		Frames(120);
		Assert.IsType<SyderRetroViewState_MainMenu>(ViewState);

		ToLevel("1-Arcade", "Warm Up");
		LoseTheRun(1200);
		// Only "Ace" reaches the board, so the name keeps the first three letters typed.
		Input.TypeText("AceAce");
		Frames(1);
		Press(KeyCode.Return);
		Frames(60);
		List<string> rows = new List<string>();
		// The board logs an empty line for each other row and "Selected" for the one just sent, so
		// the rows show its place.
		Application.RegisterLogCallback((text, trace, type) => { if (text == "" || text == "Selected") rows.Add(text); });
		Click("Yes");
		RunUntil(() => ViewState is SyderRetroViewState_LeaderBoard, 120);
		Frames(120);
		Assert.Equal("A1 Warm Up", Text("LeaderBoard.Title"));
		Assert.Equal(new[] { "Bob", "Ace", "Cid" }, new[] { Text("LeaderBoard.name0"), Text("LeaderBoard.name1"), Text("LeaderBoard.name2") });
		Assert.Null(Gui("LeaderBoard.name3"));
		// 1,200 points times Normal's 2 make 2,400, which ranks between Bob's 3,400 and Cid's 800.
		Assert.Equal("2,400", Text("LeaderBoard.score1"));
		Assert.Equal(new[] { "", "Selected", "" }, rows);
	}

	[Fact]
	public void TheGlobalStatsARunLeavesAreThereAtTheNextStartAndTheAchievementsBuildOnThem()
	{
		// Both starts share this settings folder, so the second reads the global stats that the
		// first run saved.
		string data = Scene.TempDir();
		Start(data: data);
		ToLevel("1-Arcade", "Warm Up");
		RunUntil(() => !PlayerViewShip.current.introRunning, 300);
		// One flip here becomes the PlayerFlipCount of 1 that the next start reads.
		Press(KeyCode.Space);
		SyderRetroStats.Self.LevelStatAdd("PlayerKills", 4);
		LoseTheRun(0);

		Start(data: data);
		Assert.Equal(4f, SyderRetroStats.Self.GetGlobalStat("PlayerKills").floatValue);
		Assert.Equal(1f, SyderRetroStats.Self.GetGlobalStat("PlayerFlipCount").floatValue);
		List<string> log = new List<string>();
		Application.RegisterLogCallback((text, trace, type) => log.Add(text));
		ToLevel("1-Arcade", "Warm Up");
		SyderRetroStats.Self.LevelStatAdd("PlayerKills", 1);
		LoseTheRun(0);
		// Killer_L1 asks for 10 kills: 4 before and 1 now.
		Assert.Contains("Progress Killer_L1: 50", log);
		// 4 from the earlier run plus 1 now.
		Assert.Equal(5f, SyderRetroStats.Self.GetGlobalStat("PlayerKills").floatValue);
	}

	// The level stats as a level leaves them: every badge checked with them.
	static List<string> Badges(bool win, float hits, float absorbed, float bodyHits, float retroStyle)
	{
		// WIN is static, so it is set here directly in place of a played outcome.
		SyderRetroBadgeLogic.WIN = win;
		SyderRetroStats stats = SyderRetroStats.Self;
		stats.GetLevelStat("PlayerHitsCount").floatValue = hits;
		stats.GetLevelStat("PlayerAbsorbedBullets").floatValue = absorbed;
		stats.GetLevelStat("PlayerBodyHits").floatValue = bodyHits;
		stats.GetLevelStat("RetroStyle").floatValue = retroStyle;
		stats.ProcessBadges();
		// Multiplying badges are shown with their factor, the others with the sum they add.
		return stats.lastBadges.ConvertAll(b => b.GetType().Name + (b is SyderRetroBadgeLogic_MUL ? " x" + b.GetValueToMul() : " +" + b.GetValueToSum()));
	}

	[Fact]
	public void EachBadgeAppliesOnItsConditionWithItsValue()
	{
		Start();
		Assert.Equal(new[] { "Badge_DodgyDancer x1.25" }, Badges(true, 0, 0, 0, 0));
		Assert.Empty(Badges(false, 0, 0, 0, 0));
		// A single body hit or a single hit costs a win its Dodgy Dancer.
		Assert.Empty(Badges(true, 0, 0, 1, 0));
		Assert.Empty(Badges(true, 1, 0, 0, 0));
		// Retro style earns Arcade Master even when the level is lost.
		Assert.Equal(new[] { "Badge_ArcadeMaster x1.1" }, Badges(false, 0, 0, 0, 1));
		Assert.Equal(new[] { "Badge_Resilient_L1 +250" }, Badges(false, 30, 20, 0, 0));
		// With 30 hits, 20 absorbed bullets still earn Resilient_L1 and 21 earn nothing.
		Assert.Empty(Badges(false, 30, 21, 0, 0));
		// The hit bands pinned here: 24 is still L1, 25 to 39 give L2, and 40 give none.
		Assert.Equal(new[] { "Badge_Resilient_L1 +250" }, Badges(false, 24, 0, 0, 0));
		Assert.Equal(new[] { "Badge_Resilient_L2 +500" }, Badges(false, 25, 0, 0, 0));
		Assert.Equal(new[] { "Badge_Resilient_L2 +500" }, Badges(false, 39, 0, 0, 0));
		Assert.Empty(Badges(false, 40, 0, 0, 0));
	}

	[Fact]
	public void TheSumsComeBeforeTheMultipliersThenTheDifficultyAndTheDumpsAdd()
	{
		Start();
		SyderRetroStats stats = SyderRetroStats.Self;
		stats.GetLevelStat("Points").floatValue = 1000;
		stats.GetLevelStat("PlayerKills").floatValue = 3;
		// 12 hits give +250 and retro style x1.1, and the hits rule out Dodgy Dancer though the
		// level is won.
		Badges(true, 12, 0, 0, 1);
		Assert.Equal(250f, SyderRetroBadgeLogic.LASTSUM);
		Assert.Equal(1.1f, SyderRetroBadgeLogic.LASTMUL);
		// (1000 + 250) x 1.1 x Normal's 2.
		Assert.Equal(2750f, stats.GetLevelStat("Points").floatValue, 2);

		stats.GetMatchStat("PlayerKills").floatValue = 2;
		// Level stats add into match stats and are then zeroed: 3 + 2 = 5.
		stats.DumpLevelStatsToMatchStatsAdding();
		Assert.Equal(5f, stats.GetMatchStat("PlayerKills").floatValue);
		Assert.Equal(0f, stats.GetLevelStat("PlayerKills").floatValue);
		stats.GetGlobalStat("PlayerKills").floatValue = 10.5f;
		// 10.5 + 5 = 15.5, and NewMatch then zeroes the match stats.
		stats.DumpMatchStatsToGlobalStatsAdding();
		Assert.Equal(15.5f, stats.GetGlobalStat("PlayerKills").floatValue);
		stats.NewMatch();
		Assert.Equal(0f, stats.GetMatchStat("PlayerKills").floatValue);

		// The saved string reads back to 15.5 and serializes to the same text again.
		stats.SaveGlobalStats();
		AttributesGroupLogic read = new AttributesGroupLogic();
		read.Unserialize(EvilPlayerPrefs.GetString(SyderRetroStats.GLOBALSTATS_KEY));
		Assert.Equal(15.5f, read.GetAttribute("PlayerKills").floatValue);
		Assert.Equal(read.Serialize(), EvilPlayerPrefs.GetString(SyderRetroStats.GLOBALSTATS_KEY));
	}
}
