using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// Enemy waves: the level's wave entries start as it scrolls, their ships come in by their formation
// and direction, cross the screen and go; a power-up is left and picked; the rules of the waves.
public class WaveTests
{
	static void Near(float expected, float actual, float tolerance = 0.01f)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	// Across the screen from its middle, in world units.
	static float ScreenX(EnemyViewShip ship)
	{
		return ship.position.x - Level.viewCentre;
	}

	static float HalfWidth
	{
		get { return PlayerViewShip.ViewWidth / 2f; }
	}

	[Fact]
	public void WavesComeInCrossTheScreenAndGoTheLastLeavesAPowerUpAndTheLevelIsWonAfterThem()
	{
		Start();
		typeof(SyderRetroAudio).GetField("oldTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
		ToLevel("2-Campaign", "Everyone has to die");

		// At chunk 1, five fighters in a line come in beyond the right edge, 0.7 up the level (14
		// across), and fly left at 6 a second over the scroll.
		RunUntil(() => Level.waves.Count == 1, 60 * 6);
		Assert.Equal(1, Level.currentChunk);
		WaveLogic fighters = Level.waves[0];
		Assert.Equal(5, fighters.view.ships.Count);
		Assert.All(fighters.view.ships, s => Assert.True(s.pos2D.x > Screen.width));
		Assert.All(fighters.view.ships, s => Near(2.8f, s.position.z));
		EnemyViewShip first = fighters.view.ships[0];
		float x = ScreenX(first);
		Frames(60);
		Near(x - 6, ScreenX(first), 0.05f);
		Assert.True(fighters.view.viewedFromPlayer);

		// Past the left edge they go, and the wave with its last ship.
		RunUntil(() => !Level.waves.Contains(fighters), 60 * 8);
		Assert.Empty(fighters.shipLogics);
		Assert.Null(GameObject.Find("Enemy Fighter 4"));

		// Two chunks later the drone ring; one chunk after it, fighters from behind, in from the
		// left flying right, with the incoming warning.
		RunUntil(() => Level.waves.Count == 1, 60 * 4);
		Assert.Equal(3, Level.currentChunk);
		RunUntil(() => Level.waves.Count == 2, 60 * 5);
		Assert.Equal(4, Level.currentChunk);
		WaveLogic behind = Level.waves[1];
		Assert.Equal(1, behind.view.direction);
		Assert.All(behind.view.ships, s => Assert.True(s.pos2D.x < 0));
		Frames(2);
		Assert.Contains(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), a => a.isPlaying && a.clip != null && a.clip.name == "v_incoming");
		RunUntil(() => behind.view.ships.Count > 0 && behind.view.ships.All(s => s.pos2D.x > 0), 60 * 3);

		// The guarding ring (built on the drone ring) goes three seconds after it was seen; its last
		// ship leaves the bomb power-up, which the ship flies to and picks up.
		float bombs = Logic.player.ship.attributes.GetAttribute("BombNumber").floatValue;
		RunUntil(() => Object.FindObjectOfType(typeof(PowerUpView)) != null, 60 * 20);
		PowerUpView powerUp = (PowerUpView)Object.FindObjectOfType(typeof(PowerUpView));
		for (int i = 0; i < 300 && powerUp != null; i++)
		{
			Vector3 d = powerUp.transform.position - PlayerViewShip.current.position;
			Input.SetKey(KeyCode.RightArrow, d.x > 0.2f);
			Input.SetKey(KeyCode.LeftArrow, d.x < -0.2f);
			Input.SetKey(KeyCode.UpArrow, d.z > 0.2f);
			Input.SetKey(KeyCode.DownArrow, d.z < -0.2f);
			Frames(1);
		}
		foreach (KeyCode key in new[] { KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.UpArrow, KeyCode.DownArrow })
			Input.SetKey(key, false);
		Frames(1);
		Assert.True(powerUp == null);
		Assert.Equal(bombs + 1, Logic.player.ship.attributes.GetAttribute("BombNumber").floatValue);
		Assert.Equal("Bombs " + (bombs + 1), Gui("HUD.bombs").text);
		Assert.Equal(1f, SyderRetroStats.Self.GetLevelStat("PlayerPowerUPsPicked").floatValue);

		// The last wave starts at the last chunk; the level is won once it is gone.
		RunUntil(() => LogicState is SyderRetroLogicState_LevelOutro_Win, 60 * 30);
		Assert.Empty(Level.waves);
		Assert.True(Level.timeLine.time > Level.scrollEnd / Level.scrollSpeed + 4);
	}

	static string Wave(string attributes, string formations, string ships, string qty)
	{
		return "<WaveDef " + attributes + "><WaveInfo><Formations>" + formations + "</Formations><Ship Ref=\"" + ships + "\"><Qty " + qty + " /></Ship></WaveInfo></WaveDef>";
	}

	[Fact]
	public void FormationsPlaceByTemplateParamsDefsBuildOnOthersAndDurationCountsFromContactWhenAsked()
	{
		string assets = CopyOfAssets();
		string waves = Path.Combine(assets, "Resources", "DefsMobile", "Waves");
		File.WriteAllText(Path.Combine(waves, "TLine.xml"), Wave("",
			"<Formation ID=\"L\" Template=\"Line\" TemplateParams=\"FormationColSize=2;FormationDX=3;FormationDY=2;FormationOffset=1;FormationOffsetX=0.5;FormationOffsetY=-1;FormationDistance=2;VerticalPosition=0.25;ScaleMin=2;ScaleHealth=1\" />",
			"Fighter,Empty,Fighter", "Min=\"2\" Max=\"6\" DifficultyFactor=\"1.5\""));
		File.WriteAllText(Path.Combine(waves, "TCircle.xml"), Wave("",
			"<Formation ID=\"C\" Template=\"Circle\" TemplateParams=\"CircleRadius=2;CircleDegree=180;CircleDirection=-1\" />",
			"Drone", "Min=\"2\" Max=\"2\" DifficultyFactor=\"1\""));
		File.WriteAllText(Path.Combine(waves, "THeld.xml"), Wave("Duration=\"1.0\"",
			"<Formation ID=\"Out\" Template=\"Line\" TemplateParams=\"FormationDistance=3\" /><Formation ID=\"In\" Template=\"Line\" TemplateParams=\"FormationOffsetX=-8\" />",
			"Fighter", "Min=\"1\" Max=\"1\" DifficultyFactor=\"1\""));
		File.WriteAllText(Path.Combine(waves, "THeldSeen.xml"), "<WaveDef Base=\"THeld\" CheckLifetimeFromPlayerContact=\"true\" />");
		string folder = Path.Combine(assets, "Resources", "DefsMobile", "Levels", "9-Waves");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "W1.xml"), "<Level Title=\"Waves\" Scene=\"E1\" Scroll=\"1\" Length=\"3\">"
			+ "<Wave wave=\"TLine\" absoluteChunk=\"0\" /><Wave wave=\"TCircle\" direction=\"right\" />"
			+ "<Wave wave=\"THeld\" /><Wave wave=\"THeldSeen\" /></Level>");
		// On a system whose numbers take a decimal comma the data still reads as written.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		Start(assets);
		try
		{
			SyderRetroDef.Self.SetLevelFolder("9-Waves");
			Logic.player = new Player();
			Logic.player.ship = (PlayerLogicShip)GenericLogicShip.CreateFromFile<PlayerLogicShip>("Dart");
			SyderRetroLogicState_Game.LEVELNAME = "W1";
			((SyderRetroLogicState)LogicState).Change(new SyderRetroLogicState_Game(Logic));
			Frames(1);
			Assert.Equal(4, Level.waves.Count);

			// Min 2 times the factor 1.5 gives 3 slots: the Empty one stays a gap and the last file
			// fills the slot past the list. The formation starts 2 beyond the right edge, a quarter up
			// the level (14 across, from -7: z -3.5), in columns of 2 rows 2 apart (rows at -1 and
			// +1), moved 0.5 back and 1 down: slot 0 is the first column's lower row; slot 2 heads
			// the second column, 3 further back and 1 further across. Size 2, and the health with it.
			WaveLogic line = Level.waves[0];
			Assert.Equal(new[] { 0, 2 }, line.shipLogics.Select(s => s.index));
			EnemyViewShip[] ships = line.view.ships.ToArray();
			Near(HalfWidth + 2.5f, ScreenX(ships[0]));
			Near(-5.5f, ships[0].position.z);
			Near(HalfWidth + 5.5f, ScreenX(ships[1]));
			Near(-4.5f, ships[1].position.z);
			Assert.Equal(new Vector3(2, 2, 2), ships[1].gameObject.transform.localScale);
			Assert.Equal(20f, ships[1].logic.attributes.GetAttribute("Health").floatValue);

			// A wave flying right comes in from the left edge: round a half circle from the point
			// ahead, the other way round.
			WaveLogic circle = Level.waves[1];
			ships = circle.view.ships.ToArray();
			Near(-HalfWidth, ScreenX(ships[0]));
			Near(0f, ships[0].position.z);
			Near(-HalfWidth - 2, ScreenX(ships[1]));
			Near(-2f, ships[1].position.z);

			// Built on THeld, THeldSeen has its formations and duration, and its own contact rule.
			WaveLogic held = Level.waves[2], seen = Level.waves[3];
			Assert.Same(held.waveDef.info, seen.waveDef.info);
			Assert.Equal("1.0", seen.waveDef.duration);
			Assert.False(held.waveDef.durationCheckOnlyIfAlreadyViewed);
			Assert.True(seen.waveDef.durationCheckOnlyIfAlreadyViewed);

			// Unseen, the one wave goes after its second; the other waits to be seen.
			Frames(70);
			Assert.DoesNotContain(held, Level.waves);
			Frames(60);
			Assert.Contains(seen, Level.waves);
			Assert.False(seen.view.viewedFromPlayer);

			// Blended into its second formation in half a second, it comes on the screen and goes a
			// second after it was first seen.
			seen.SetFormationWithSpeed("In", "0.5");
			RunUntil(() => seen.view.viewedFromPlayer, 30);
			float seenAt = Level.timeLine.time;
			Frames(30);
			Near(HalfWidth - 5, ScreenX(seen.view.ships[0]));
			RunUntil(() => !Level.waves.Contains(seen), 60);
			Near(1f, Level.timeLine.time - seenAt, 0.05f);
			Assert.Empty(seen.shipLogics);
		}
		finally
		{
			SyderRetroDef.Self.SetLevelFolder(null);
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}
	}
}
