/*
 * Covers what the game does with the outside world: music from an expansion file, the play count
 * and leaderboard provider, and the socket logger. Start builds the host's start scene with no
 * frames run and captures the log from the first step, so tests can check the order of log lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using SyderRetro;
using UnityEngine;
using Xunit;

public class OutsideServicesTests
{
	/// <summary>
	/// Replaced by each Start, so it holds only the lines of the current run.
	/// </summary>
	static List<string> log;

	// The host's start scene with the expansion files looked for in obbFolder, its log kept from the first frame.
	static void Start(string obbFolder)
	{
		// frames: 0 keeps the scene on its first frame, so the callback sees every line from the
		// first step.
		Play.Start(obb: obbFolder, frames: 0);
		log = new List<string>();
		Application.RegisterLogCallback((text, trace, type) => log.Add(text));
	}

	/// <summary>
	/// Steps with Engine.Step's own delta, unlike Play.Frames, which passes 1/60.
	/// </summary>
	static void Steps(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Step();
	}

	[Fact]
	public void MenuMusicWaitsForTheExpansionFileAndFadesToTheNextScreensTrack()
	{
		string dir = Scene.TempDir();
		Start(dir);
		// With no expansion file the music stays silent, and the missing file is logged.
		Steps(10);
		Assert.False(GameObject.Find("_Music").audio.isPlaying);
		Assert.Contains("OBB does not exists", log);

		// A file that is not a zip gives no bundle: the game runs silent.
		File.WriteAllText(Path.Combine(dir, "main.1.game.obb"), "not a zip");
		Start(dir);
		Steps(2);
		Assert.Contains("Houston: empty assetbundle", log);
		File.Delete(Path.Combine(dir, "main.1.game.obb"));

		// A zip holding empty entries named after the two music clips, with .ogg appended.
		using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "main.1.game.obb"), ZipArchiveMode.Create))
			foreach (string clip in new[] { SyderRetroAudio.MUSIC_MAINMENU, SyderRetroAudio.MUSIC_CREDITS })
				zip.CreateEntry(clip + ".ogg");
		Start(dir);
		Engine.Step();
		// The music request is logged, with no bundle yet, before the bundle-loaded line. After
		// the same step the track is playing anyway.
		int requested = log.IndexOf("Play music: " + SyderRetroAudio.MUSIC_MAINMENU + " oh no! Assetbundle is null!");
		Assert.InRange(requested, 0, log.IndexOf("***EUREKA! BUNDLE CARICATO***"));
		AudioSource music = GameObject.Find("_Music").audio;
		Assert.True(music.isPlaying);
		Assert.Equal(SyderRetroAudio.MUSIC_MAINMENU, music.clip.name);

		Steps(120);
		float full = music.volume;
		// Asking for the track already playing changes nothing: after 45 steps the volume is
		// unchanged.
		SyderRetroAudio.Self.PlayMusic(SyderRetroAudio.MUSIC_MAINMENU);
		Steps(45);
		Assert.Equal(full, music.volume);
		Rect credits = EvilGui.instance().getComponent("Credits").screenRect;
		// The screen rect's y is from the top, while the mouse y is from the bottom, hence the
		// flip around the button's center.
		Input.mousePosition = new Vector3(credits.x + credits.width / 2, Screen.height - credits.y - credits.height / 2, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Steps(45);
		Assert.Equal(SyderRetroAudio.MUSIC_MAINMENU, music.clip.name);
		// Forty-five steps after the click the old track is still on at reduced volume; sixty more
		// bring the credits track at full volume.
		Assert.InRange(music.volume, 0.01f, full * 0.5f);
		Steps(60);
		Assert.Equal(SyderRetroAudio.MUSIC_CREDITS, music.clip.name);
		Assert.Equal(full, music.volume);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheStartCountsAPlayAndThePlaytomicProviderAnswersWithTheTablesScores()
	{
		Start("");
		Engine.Step();
		Assert.Contains(log, l => l.StartsWith("Playtomic: play logged"));

		// A unique table name per run keeps scores from other runs out of the lists.
		string table = "Table " + Guid.NewGuid();
		LeaderBoardDataProvider_Playtomic provider = new GameObject("Provider").AddComponent<LeaderBoardDataProvider_Playtomic>();
		LeaderBoardResponse saved = null, listed = null;
		provider.Save(Score(table, "Ann", 300), null);
		provider.Save(Score(table, "Bob", 100), null);
		provider.ClearObsevers();
		provider.Save(Score(table, "Cid", 200), r => saved = r);
		provider.Load(new LeaderBoardList { table = table }, r => listed = r);
		Engine.Step();
		// After a single step, both the save response and the list response carry all three
		// scores; they are sorted so their order does not matter.
		foreach (LeaderBoardResponse r in new[] { saved, listed })
		{
			Assert.True(r.success);
			Assert.Equal(new[] { "Ann 300", "Bob 100", "Cid 200" }, r.scores.ConvertAll(s => s.playerName + " " + s.points).OrderBy(s => s));
		}
	}

	static LeaderBoardScore Score(string table, string name, int points)
	{
		LeaderBoardScore s = new LeaderBoardScore { table = table, points = points, playerName = name };
		s.shipName = "Wasp";
		return s;
	}

	[Fact]
	public void SocketLoggerDeliversTheBannerAndEachLoggedLineToALocalListener()
	{
		// Port 0 lets the system pick a free port, read back from LocalEndpoint once the listener
		// has started.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		SocketLogger socket = null;
		try
		{
			Scene.New();
			socket = Scene.LoggingProfile().AddComponent<SocketLogger>();
			socket.ipAddress = "127.0.0.1";
			socket.port = ((IPEndPoint)listener.LocalEndpoint).Port;
			// Info and error lines are on and debug is not, so "trace" must not reach the
			// listener.
			socket.logInfo = socket.logError = true;
			EvilLogger.log("started");
			EvilLogger.log("trace", LogMode.debug);
			EvilLogger.log("hull breach", LogMode.error);
			System.Threading.Tasks.Task<TcpClient> accept = listener.AcceptTcpClientAsync();
			Assert.True(accept.Wait(5000), "the logger did not connect");
			using (TcpClient client = accept.Result)
			{
				client.ReceiveTimeout = 5000;
				string end = "\x1b[0;37;40m|!&";
				// A four-part banner, then "started" and "hull breach", each text followed by the
				// same closing sequence.
				string expected = "\x1b[1;31;40mEvil" + end + "\x1b[1;33;40mSocket" + end + "\x1b[1;37;40mLogger" + end + "\x1b[1;36;40m-START-" + end
					+ "\x1b[1;37;40mstarted" + end + "\x1b[1;31;40mhull breach" + end;
				byte[] got = new byte[Encoding.UTF8.GetByteCount(expected)];
				int read = 0;
				// Reads until the whole expected byte count has arrived, since one Read may return
				// fewer bytes; zero means the connection was closed.
				while (read < got.Length)
				{
					int n = client.GetStream().Read(got, read, got.Length - read);
					Assert.True(n > 0, "the logger closed the connection");
					read += n;
				}
				Assert.Equal(expected, Encoding.UTF8.GetString(got));
			}
		}
		finally
		{
			// The logger's object is destroyed and one step is run before the listener stops,
			// since Unity finishes Destroy at the end of a frame.
			if (socket != null)
				UnityEngine.Object.Destroy(socket.gameObject);
			Engine.Step();
			listener.Stop();
		}
	}
}
