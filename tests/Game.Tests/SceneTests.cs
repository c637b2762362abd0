/*
 * Checks that saved preferences come back after a fresh load, that each log line goes only to the
 * file loggers taking its level, and that water scrolls its textures while a camera flies. Each
 * test starts from a fresh scene and writes in its own temporary folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void PlayerPrefsSurviveAFreshLoad()
	{
		Scene.New();
		Scene.LoggingProfile();
		// Preferences go to a new folder, so nothing from earlier runs is read back.
		Application.persistentDataPath = Scene.TempDir();
		EvilPlayerPrefs.SetString("pilot", "Zed");
		EvilPlayerPrefs.SetInt("level", 7);
		EvilPlayerPrefs.SetFloat("volume", 0.25f);
		EvilPlayerPrefs.SetString("ship", "Wasp");
		EvilPlayerPrefs.DeleteKey("ship");
		// Emptying the in-memory data before loading makes the values below come from what was
		// saved, with the deleted key left out.
		EvilPlayerPrefs.data.Clear();
		EvilPlayerPrefs.Load();
		Assert.Equal("Zed", EvilPlayerPrefs.GetString("pilot"));
		Assert.Equal(7, EvilPlayerPrefs.GetInt("level"));
		Assert.Equal(0.25f, EvilPlayerPrefs.GetFloat("volume"));
		Assert.False(EvilPlayerPrefs.HasKey("ship"));
	}

	[Fact]
	public void LoggerRoutesEachLevelToTheLoggersThatTakeIt()
	{
		Scene.New();
		string dir = Scene.TempDir();
		GameObject profile = Scene.LoggingProfile();
		FileLogger problems = profile.AddComponent<FileLogger>();
		problems.fileName = Path.Combine(dir, "problems.log");
		problems.logError = problems.logWarning = true;
		FileLogger info = profile.AddComponent<FileLogger>();
		info.fileName = Path.Combine(dir, "info.log");
		info.logInfo = true;
		Engine.Step();
		// An entry with no level counts as info; debug goes to neither file, as neither takes it,
		// and a number is written as its text.
		EvilLogger.log("started");
		EvilLogger.log("low fuel", LogMode.warning);
		EvilLogger.log("trace", LogMode.debug);
		EvilLogger.log(42, LogMode.error);
		Assert.Equal(new[] { "[WARNING]\t\tlow fuel", "[ERROR]\t\t42" }, Lines(problems.fileName));
		Assert.Equal(new[] { "[INFO]\t\tstarted" }, Lines(info.fileName));
	}

	[Fact]
	public void WaterScrollsWhileTheCameraFlies()
	{
		Scene.New();
		CameraFlyScript fly = new GameObject("Camera").AddComponent<CameraFlyScript>();
		// Turned to face +x, the camera flies 3 units a second, so 30 after 10 seconds.
		fly.transform.Rotate(new Vector3(0, 90, 0));
		fly.Speed = 3;
		GameObject water = new GameObject("Water");
		water.AddComponent<Renderer>();
		water.AddComponent<UVScroller_water>();
		Material m = water.renderer.material;
		for (int i = 0; i < 5; i++)
			Engine.Step(1f);
		// The main texture moves by (0.05, 0.1) a second, (0.25, 0.5) after 5 seconds; the height
		// texture keeps with it, and the foam moves at half its x rate.
		Scene.Near(new Vector2(0.25f, 0.5f), m.GetTextureOffset("_MainTex"));
		for (int i = 0; i < 5; i++)
			Engine.Step(1f);
		Scene.Near(new Vector3(30, 0, 0), fly.transform.position);
		Scene.Near(new Vector2(0.5f, 1), m.GetTextureOffset("_MainTex"));
		Scene.Near(new Vector2(0.5f, 1), m.GetTextureOffset("_HeightTex"));
		Scene.Near(new Vector2(0.25f, 1), m.GetTextureOffset("_FoamTex"));
	}

	static string[] Lines(string path)
	{
		// Shared reading lets a file be read while a logger may still hold it open; empty lines
		// are dropped.
		using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			return r.ReadToEnd().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
	}
}
