using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SyderRetro;
using UnityEngine;
using Xunit;

// Playing the game as a user would: the host's start scene, frames, keys and clicks on the GUI.
static class Play
{
	public static readonly string Repo = FindRepo();

	static string FindRepo()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj")))
			dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
		return dir;
	}

	// The host's start scene over the given Assets folder (the repository's by default) and settings
	// folder (a new one by default), on the given device, run to the main menu. The singletons that
	// hold objects of an earlier test's scene start anew, as in a new run of the program, and so do
	// the on-screen controls.
	public static void Start(string assets = null, string data = null, string leaderboard = "http://127.0.0.1:1/", string obb = "", int frames = 120, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Scene.New();
		foreach (Type t in new[] { typeof(SyderRetroAudio), typeof(LeaderBoardManager), typeof(SyderRetroStats), typeof(GUI2DTouchAreaManager), typeof(BulletFactory) })
			t.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		foreach (string f in new[] { "enabled", "flipPress", "bombPress", "pausePress" })
			typeof(MobileControls).GetField(f, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		VirtualJoystickRegion.gotPosition = false;
		VirtualJoystickRegion.VJRnormals = Vector2.zero;
		Application.platform = platform;
		typeof(EvilPlayerPrefs).GetField("alreadyRead", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		EvilPlayerPrefs.data.Clear();
		OptionsManager.musicVolume = OptionsManager.sfxVolume = 5;
		OptionsManager.difficulty = 1;
		AssetBundleLoader.initialized = false;
		AssetBundleLoader.assetBundle = null;
		GooglePlayDownloader.expansionFolder = obb;
		Directory.SetCurrentDirectory(Repo);
		Application.dataPath = assets ?? Path.Combine(Repo, "Assets");
		Application.persistentDataPath = data ?? Scene.TempDir();
		Host.BuildScene(leaderboard, Path.Combine(Repo, "stubs", "Player", "news.txt"));
		Frames(frames);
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

	public static void Click(string buttonText)
	{
		Click(Buttons().First(b => b.text == buttonText).screenRect);
	}

	public static void Click(Rect r)
	{
		ClickAt(r.x + r.width / 2, r.y + r.height / 2);
	}

	// A finger going down, moving or lifting for a frame at screen pixels, y from the top, as the
	// host's touch command.
	public static void Touch(TouchPhase phase, float x, float y, int finger = 0)
	{
		Host.Touch(phase, x, y, finger);
	}

	// A press and release at screen pixels, y from the top.
	public static void ClickAt(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(1);
	}

	// The visible buttons from the top of the screen down.
	public static EvilGuiButton[] Buttons()
	{
		return EvilGui.instance().components.OfType<EvilGuiButton>().Where(b => b.renderer.enabled).OrderBy(b => b.screenRect.y).ToArray();
	}

	public static string[] ButtonTexts()
	{
		return Buttons().Select(b => b.text).ToArray();
	}

	public static EvilGuiComponent Gui(string name)
	{
		return EvilGui.instance().components.FirstOrDefault(c => c.name == name);
	}

	public static PlayerViewShip Ship
	{
		get { return PlayerViewShip.current; }
	}

	public static LevelLogic Level
	{
		get { return LevelLogic.current; }
	}

	public static SyderRetroLogic Logic
	{
		get { return SyderRetroGame.current.logic; }
	}

	public static object LogicState
	{
		get { return Logic.StateManager.Current; }
	}

	public static object ViewState
	{
		get { return SyderRetroGame.current.view.StateManager.Current; }
	}

	public static string LevelTitleOnScreen()
	{
		return GameObject.Find("LevelNameText").GetComponent<TextMesh>().text;
	}

	public static void ToLevelSelection(string gameMode)
	{
		Click("New Game");
		Frames(120);
		Click(Localization.Self.Get("GameMode_" + gameMode));
		Frames(120);
	}

	public static void ToShipSelection(string gameMode, string levelTitle)
	{
		ToLevelSelection(gameMode);
		Click(levelTitle);
		Frames(40);
		Press(KeyCode.Return);
		Frames(60);
	}

	// From the main menu into the level of that title: the ship chosen by pressing the right arrow
	// that many times, launched, its level intro read through, until the game state.
	public static void ToLevel(string gameMode, string levelTitle, int shipsRight = 0)
	{
		ToShipSelection(gameMode, levelTitle);
		for (int i = 0; i < shipsRight; i++)
		{
			Press(KeyCode.RightArrow);
			Frames(20);
		}
		Press(KeyCode.Return);
		ThroughIntro();
	}

	// From the launch of the ship through the level intro, a Return for each page, to the game state.
	public static void ThroughIntro()
	{
		RunUntil(() => ViewState is SyderRetroViewState_LevelIntro, 300);
		for (int step = 0; step < 10 && LogicState is SyderRetroLogicState_LevelIntro; step++)
		{
			Frames(40);
			Press(KeyCode.Return);
		}
		Assert.IsType<SyderRetroLogicState_Game>(LogicState);
		Assert.IsType<SyderRetroViewState_Game>(ViewState);
	}

	// Holds a key down for that many frames, then lets it go.
	public static void Hold(KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		Frames(frames);
		Input.SetKey(key, false);
		Frames(1);
	}

	public static void RunUntil(Func<bool> done, int maxFrames)
	{
		for (int i = 0; i < maxFrames && !done(); i++)
			Frames(1);
		Assert.True(done(), "not reached in " + maxFrames + " frames");
	}

	// A copy of the repository's Assets folder that a test may add files to.
	public static string CopyOfAssets()
	{
		string assets = Path.Combine(Scene.TempDir(), "Assets");
		CopyDirectory(Path.Combine(Repo, "Assets"), assets);
		return assets;
	}

	static void CopyDirectory(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
			File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string dir in Directory.GetDirectories(from))
			CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
	}

	public static int FreePort()
	{
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// The start scene with the leaderboard server stand-in on a free local port.
	public static void StartWithServer()
	{
		int port = FreePort();
		new LeaderboardServer(port, null).Start();
		Start(leaderboard: "http://127.0.0.1:" + port + "/");
	}
}
