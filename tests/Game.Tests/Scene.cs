using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	public static void New()
	{
		Engine.Reset();
		typeof(EvilLogger).GetField("logger", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public static void Start()
	{
		string repo = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(repo, "Game.csproj")))
			repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
		Directory.SetCurrentDirectory(repo);
		Application.dataPath = Path.Combine(repo, "Assets");
		Application.persistentDataPath = TempDir();
		Host.BuildScene("http://127.0.0.1:1/", Path.Combine(repo, "stubs", "Player", "news.txt"));
		Frames(120);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Step(1f / 60f);
	}

	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
		Frames(1);
	}

	public static void Click(Rect r)
	{
		Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(1);
	}

	public static string TempDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	public static GameObject LoggingProfile()
	{
		EvilLogger logger = new GameObject("EvilLogger").AddComponent<EvilLogger>();
		GameObject profile = new GameObject("LoggingProfile");
		logger.loggingProfile = profile.transform;
		return profile;
	}

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(expected == actual, "expected " + expected + ", got " + actual);
	}
}
