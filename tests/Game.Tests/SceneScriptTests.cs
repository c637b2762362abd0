/*
 * Each test builds by hand the objects and fields a scene script reads, steps the engine with
 * fixed frame times, and checks positions, facings, colours, text, logs and pooled objects. Run
 * steps a set number of frames, while Until steps in eighths of a second until a condition holds,
 * so the times in the checks are frames times their step. The minimap test instead plays a real
 * level through the Play helpers and compares the minimap's particles, projected to screen pixels
 * by MiniMapDots, with the wave's ships.
 */
using System.Collections.Generic;
using System.IO;
using SyderRetro;
using UnityEngine;
using Xunit;
using z4g0Lib.Processes;
using z4g0Lib.Tween;

// Scene scripts on objects built as their scenes would build them.
public class SceneScriptTests
{
	/// <summary>
	/// A logger that keeps each line as its mode and text, such as "info hello", for the tests to
	/// compare.
	/// </summary>
	class Lines : GenericLogger
	{
		public readonly List<string> lines = new List<string>();

		public override void log(object text, LogMode mode)
		{
			lines.Add(mode + " " + text);
		}
	}

	[Fact]
	public void LogoFadesThenTheIntroSlidesShrinksAndTypes()
	{
		Scene.New();
		GameObject plane = new GameObject("Plane");
		plane.AddComponent<Renderer>();
		Add<LogoScript>("Logo");
		// The engine prints to the console, so output is caught in a writer to find the level
		// load, and the old output is put back after.
		TextWriter stdout = System.Console.Out;
		StringWriter printed = new StringWriter();
		System.Console.SetOut(printed);
		Run(6, 0.5f);
		// Six half-second frames make 3 seconds: the plane's tint alpha is then sin(3) / 2 and its
		// z 2 * sin(3), to four places, and no level has been loaded yet.
		Assert.Equal(Mathf.Sin(3) / 2, plane.renderer.material.GetColor("_TintColor").a, 4);
		Assert.Equal(2 * Mathf.Sin(3), plane.transform.position.z, 4);
		Assert.DoesNotContain("LoadLevel", printed.ToString());
		// Half a second more and the logo loads the Intro level.
		Run(1, 0.5f);
		System.Console.SetOut(stdout);
		Assert.Contains("[engine] Application.LoadLevel Intro", printed.ToString());

		// The intro: a tilted camera with a colour reduction, stars, a sliding plane, COSO and a
		// text that types itself.
		Scene.New();
		Camera cam = Add<Camera>("Main Camera");
		cam.transform.Rotate(new Vector3(30, 0, 0));
		ColorReductionEffect effect = cam.gameObject.AddComponent<ColorReductionEffect>();
		GameObject coso = new GameObject("COSO");
		ParticleEmitter stars = Add<ParticleEmitter>("Stelline");
		PrillaCoso prilla = Add<PrillaCoso>("COSOPLANE");
		prilla.xVel = 28;
		prilla.yVel = 1;
		TextMesh text = Add<TextMesh>("Text");
		text.text = "HI";
		text.gameObject.AddComponent<TextMagic>().waitPerChar = 0.1f;
		// After 1.5 seconds the plane has slid to x -28 and COSO is half gone in z.
		Run(3, 0.5f);
		Assert.Equal(-28, prilla.transform.position.x);
		Assert.Equal(0.5f, coso.transform.localScale.z);
		// By 3 seconds COSO has shrunk to nothing, the stars emit, the camera has turned to look
		// straight along z and the text shows only its first letter.
		Run(3, 0.5f);
		Scene.Near(Vector3.zero, coso.transform.localScale);
		Assert.True(stars.emit);
		Scene.Near(Vector3.forward, cam.transform.forward);
		Assert.Equal("H", text.text);
		// Half a second on, the text is whole and the effect caps the frame rate.
		Run(1, 0.5f);
		Assert.True(effect.CapFPS);
		Assert.Equal("HI", text.text);
	}

	[Fact]
	public void EndScenesRunTheirPathsLoopingAndBackAndForth()
	{
		// Three points 10 apart on x make a 20-unit route; the camera's path runs there and back,
		// the ship's round and round, both at 10 units a second.
		GameScene();
		Transform[] points = { Point(0, 0, 0), Point(10, 0, 0), Point(20, 0, 0) };
		PathController back = Route("Camera", points, EasingLoopType.PingPong);
		Add<EndSceneScript>("End").path = back;
		PathController round = Route("Ship", points, EasingLoopType.Loop);
		// The ship's path is linear, so its place is checked closely; the camera's keeps its
		// default easing and is checked to 0.2.
		round.type = EasingType.Linear;
		Add<TestEasing>("Test").cnt = round;
		// Some 1.5 seconds on, both are at 15 and the camera faces along +x.
		Run(91, 1 / 60f);
		Assert.Equal(15, back.target.position.x, 0.2);
		Assert.Equal(15, round.target.position.x, 0.01);
		Scene.Near(Vector3.right, back.target.forward);
		// One second more: the camera has reached 20 and come back to 15, now facing -x, while the
		// ship passed 20 and started over from 0, reaching 5.
		Run(60, 1 / 60f);
		Assert.Equal(15, back.target.position.x, 0.2);
		Scene.Near(-Vector3.right, back.target.forward);
		Assert.Equal(5, round.target.position.x, 0.01);
	}

	[Fact]
	public void BackgroundBattleFliesItsShipsFiresAndRecyclesTheirBullets()
	{
		GameScene();
		// The origin holds three children at 0, 100 and 200 on x, from which the battle takes its
		// waypoints.
		Transform path = Point(0, 0, 0);
		for (int i = 0; i < 3; i++)
			Point(100 * i, 0, 0).parent = path;
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<TrailRenderer>().startWidth = 2;
		GameObject boom = new GameObject("Boom");
		Add<ParticleSystem>("Sparks").transform.parent = boom.transform;
		// One ship, two bullets that each live 0.2 seconds, and one explosion.
		Shipperer s = Add<Shipperer>("Battle");
		s.shipPrefab = new GameObject("Wasp");
		s.howmany = 1;
		s.originWaypointTransform = path;
		s.depthDampener = 1;
		s.startDelayMin = s.startDelayMax = 0.1f;
		s.bulletPrefab = bullet;
		s.totalBullets = 2;
		s.bulletLife = 0.2f;
		s.bulletDyingTime = 0.1f;
		s.bulletSpeed = 100;
		s.shootRateMin = s.shootRateMax = 1;
		s.explosionPrefabs = new[] { boom };
		s.randomBoom = 1;
		s.explosionLife = 0.2f;
		Engine.Step(0.125f);
		Shipperer.ShipClass ship = s.ships[0];
		// Ships and bullets not in use are parked at this point.
		Vector3 rest = new Vector3(-10000, 0, 10000);
		// The ship's third waypoint is not the child itself: it comes out at (210, 10, 10), not
		// (200, 0, 0).
		Scene.Near(new Vector3(210, 10, 10), ship.waypoints[2].position);
		Shipperer.BulletClass shot = s.bullets[0];
		// A bullet flies along +x; once its life is over it is parked, its trail is turned off and
		// the explosion is running.
		Until(() => shot.isRunning);
		Scene.Near(Vector3.right, shot.direction);
		Until(() => !shot.isRunning);
		Scene.Near(rest, shot.bulletTransform.position);
		Assert.False(shot.trailRenderer.enabled);
		Assert.True(s.explosions[0].isRunning && s.explosions[0].explosionTransform.gameObject.active);
		// When the ship's run ends it is parked too and the explosion is put away; later the same
		// ship starts again.
		Until(() => !ship.isRunning);
		Scene.Near(rest, ship.shipTransform.position);
		Assert.False(s.explosions[0].explosionTransform.gameObject.active);
		Until(() => ship.isRunning);
		// Destroying the battle stops its ship within a frame and parks it.
		Object.Destroy(s.gameObject);
		Engine.Step(0.125f);
		Assert.False(ship.isRunning);
		Scene.Near(rest, ship.shipTransform.position);
	}

	[Fact]
	public void CamerasFollowWanderAndLookAtTheirTargets()
	{
		Scene.New();
		Camera cam = Add<Camera>("Main Camera");
		Transform ship = Point(20, 0, 7);
		cam.gameObject.AddComponent<CameraFollowTargetBasc>().target = ship;
		// After 4 seconds of following, the camera sits over the ship's x and z, some 55 to 58
		// above it.
		Run(40, 0.1f);
		Assert.Equal(20, cam.transform.position.x, 1);
		Assert.InRange(cam.transform.position.y, 55, 58);
		Assert.Equal(7, cam.transform.position.z);

		Scene.New();
		cam = Add<Camera>("Main Camera");
		// The walker waits 1 second and then moves the camera, which at that point has gone 5 to
		// the right.
		cam.transform.position = new Vector3(0, 10, 0);
		CameraWalker walker = Add<CameraWalker>("Walker");
		walker.lookatObject = Point(0, 0, 50);
		walker.startAfter = 1;
		walker.k = 3;
		walker.walkTime = 0.3f;
		Run(8, 0.125f);
		Scene.Near(new Vector3(5, 10, 0), cam.transform.position);
		// Four seconds on, the camera stays within 4 of the middle and faces the look-at point.
		Run(40, 0.1f);
		Vector3 p = cam.transform.position;
		Assert.InRange(p.x, -4, 4);
		Scene.Near((walker.lookatObject.position - p).normalized, cam.transform.forward);

		// The eye sits at the origin, so facing the ship means facing along the ship's position.
		CameraLookAtCHK look = Add<CameraLookAtCHK>("Eye");
		look.target = ship;
		CameraWalkerMultiTarget multi = Add<CameraWalkerMultiTarget>("Walker2");
		multi.lookatObjects = new[] { Point(-10, 0, 50), Point(10, 0, 50) };
		multi.k = 3;
		multi.walkTime = 0.3f;
		walker.enabled = false;
		// With the first walker off, the second moves the camera to look between its two targets.
		Run(40, 0.1f);
		Scene.Near(ship.position.normalized, look.transform.forward);
		p = cam.transform.position;
		// The point where the camera's view line meets z = 50: from p along forward for (50 - p.z)
		// / forward.z units; it must lie on the targets' line, between x -10 and 10.
		Vector3 seen = p + cam.transform.forward * ((50 - p.z) / cam.transform.forward.z);
		Assert.True(Mathf.Abs(seen.y) < 0.01f && Mathf.Abs(seen.x) <= 10.01f);
	}

	[Fact]
	public void EffectsReduceColoursPlayPooledSpritesFireParticlesWobbleAndBlink()
	{
		Scene.New();
		List<string> errors = new List<string>();
		// Any exception a script logs is kept, and the list must stay empty at the end.
		Application.RegisterLogCallback((text, trace, type) => { if (type == LogType.Exception) errors.Add(text); });
		// Resources load from a fresh folder, where a Spark prefab is written as text: a pooled
		// root whose Anchor child holds a Sprite with a renderer and a sprited script of 2 sprites
		// a side over 0.4 seconds.
		Application.dataPath = Scene.TempDir();
		File.WriteAllText(Directory.CreateDirectory(Application.dataPath + "/Resources").FullName + "/Spark.prefab",
			"PoolInstanceScript\nchild Anchor\nchild Sprite\nRenderer\nSpritedScript\nfield spritesPerSide 2\nfield animDuration 0.4\nend\nend\n");
		((GameObject)Resources.Load("Spark")).GetComponentInChildren<SpritedScript>().myRects =
			new[] { new Rect(0, 10, 0, 0), new Rect(1, 11, 0, 0), new Rect(2, 12, 0, 0), new Rect(3, 13, 0, 0) };
		Add<GameOptions>("GameOptions").timer_QualitySettingsEvaluator = 0.1f;
		Camera cam = Add<Camera>("Main Camera");
		cam.gameObject.AddComponent<PostEffectsOnOffViaQuality>();
		ColorReductionEffect reduce = cam.gameObject.AddComponent<ColorReductionEffect>();
		reduce.reductionShader = Shader.Find("ColorReduction");
		reduce.wid = 320;
		reduce.hei = 240;
		// Image effects count as supported here and are turned off again at the end, as this
		// setting is shared by all tests.
		SystemInfo.supportsImageEffects = true;
		DelayedParticlesManager burst = Add<DelayedParticlesManager>("Burst");
		ParticleEmitter emitter = burst.gameObject.AddComponent<ParticleEmitter>();
		emitter.emit = true;
		// The steps run at 0.5 and 1 second; by 0.625 seconds the first is done, the second not,
		// and the emitter has stopped.
		burst.emitters = new List<PStep> { new PStep { delayTime = 0.5f, emitter = emitter }, new PStep { delayTime = 1, emitter = emitter } };
		Wobbler wobbler = Add<Wobbler>("Wobbler");
		wobbler.gameObject.AddComponent<Renderer>();
		wobbler.scaleMax = Vector3.one;
		wobbler.scaleSpeed = new Vector3(1, 2, 0);
		Lampeggio lamp = Add<Lampeggio>("Lamp");
		lamp.gameObject.AddComponent<Renderer>();
		lamp.ONtime = 0.3f;
		lamp.OFFtime = 0.2f;
		PrefabPoolManager pool = ResourcesManager.Self.prefabPoolManager;
		// One spark is made ready in the pool and taken at once.
		pool.PreloadPool("Spark", 1);
		GameObject spark = pool.GetOne("Spark");
		Renderer sprite = spark.GetComponentInChildren<SpritedScript>().renderer;
		Material frame = sprite.material;
		Run(2, 0.125f);
		Assert.Equal(960, cam.pixelRect.height);
		Run(3, 0.125f);
		Assert.False(lamp.renderer.enabled);
		Assert.False(emitter.emit);
		Assert.True(burst.emitters[0].done && !burst.emitters[1].done);
		Run(3, 0.125f);
		Scene.Near(new Vector3(2, 1.25f, 1), wobbler.transform.localScale);
		PoolInstanceScript instance = spark.GetComponent<PoolInstanceScript>();
		// The sprite's animation runs out and hides it, then the instance goes inactive; taking a
		// spark again gives back the same object with its sprite shown.
		Until(() => !sprite.enabled);
		Until(() => !instance.active);
		Assert.Same(spark, pool.GetOne("Spark"));
		Assert.True(sprite.enabled);
		Assert.Empty(errors);
		SystemInfo.supportsImageEffects = false;
	}

	[Fact]
	public void BackgroundPiecesTurnAndMoveAndTheMetersShowWhatTheyCount()
	{
		Scene.New();
		// Only info lines reach this logger.
		Lines log = Scene.LoggingProfile().AddComponent<Lines>();
		log.logInfo = true;
		Grinder_BG_rotator grinder = Add<Grinder_BG_rotator>("Grinder");
		grinder.speedMin = grinder.speedMax = Mathf.PI / 2;
		PwRotate pw = Add<PwRotate>("Pw");
		pw.rotSpeed = new Vector3(0, 0, 90);
		SatelliteBGBehaviour satellite = Add<SatelliteBGBehaviour>("Satellite");
		satellite.transform.position = new Vector3(10, 0, 0);
		satellite.y = 1;
		satellite.w = 90;
		Wavvino wave = Add<Wavvino>("Wave");
		wave.waveMaterial = new Material((Shader)null);
		wave.timeSpeed = 0.5f;
		AutoTestMoveScript auto = Add<AutoTestMoveScript>("Auto");
		ShipCommanderTest ship = Add<ShipCommanderTest>("Ship");
		ship.accelMul = 10;
		ship.XVelMax = 3;
		FPS fps = Add<FPS>("FPS");
		fps.gt = fps.gameObject.AddComponent<GUIText>();
		GUIText push = Add<GUIText>("Delay");
		push.gameObject.AddComponent<DelayTester>();
		Add<ObjectCounter>("Counter");
		// A, Q and U are held through the run; with them down the delay tester shows PUSH, and it
		// clears half a second after they are let go.
		KeyCode[] keys = { KeyCode.A, KeyCode.Q, KeyCode.U };
		foreach (KeyCode key in keys)
			Input.SetKey(key, true);
		// The grinder turns at π/2 a second, pw at 90 degrees a second about z and the satellite
		// round the origin, from (10, 0, 0) to (0, 0, -10): each makes a quarter turn in this one
		// second.
		Run(2, 0.5f);
		Scene.Near(Vector3.right, grinder.transform.forward);
		Scene.Near(Vector3.up, pw.transform.right);
		Scene.Near(new Vector3(0, 0, -10), satellite.transform.position);
		Assert.Equal(-4, auto.transform.position.x);
		Assert.Equal(6, ship.transform.position.x);
		Assert.Equal("PUSH", push.text);
		// Over that second the only line logged is the info one about unloading unused assets.
		Assert.Equal(new[] { "info Unload Unused Assets" }, log.lines);
		foreach (KeyCode key in keys)
			Input.SetKey(key, false);
		Run(1, 0.5f);
		Assert.Equal("", push.text);
		Assert.Equal("3", fps.gt.text);
	}

	[Fact]
	public void TheMiniMapShowsEachShipOfAWaveAsADotAtItsPlaceInTheLevelUntilItGoes()
	{
		Play.Start();
		Play.ToLevel("2-Campaign", "Everyone has to die");
		Assert.Empty(MiniMapDots());

		// The level, 200 long and 14 across, over the frame's inside (32 pixels in from its edges):
		// its start at the left, its middle across halfway down.
		Play.RunUntil(() => LevelLogic.current.waves.Count == 1, 60 * 6);
		Play.Frames(1);
		// The wave's own list, so it shrinks as ships go.
		List<EnemyViewShip> ships = LevelLogic.current.waves[0].view.ships;
		Rect frame = HUDMiniMap.frame.screenRect;
		Assert.Equal(5, MiniMapDots().Count);
		foreach (EnemyViewShip ship in ships)
		{
			// A ship at x 100 and z 0, halfway along and on the middle line, comes out at the
			// middle of the frame's inside; z grows upward, so y falls as z rises.
			float x = frame.x + 32 + ship.position.x / 200 * (frame.width - 64);
			float y = frame.y + 32 + (0.5f - ship.position.z / 14) * (frame.height - 64);
			Assert.Contains(MiniMapDots(), d => Mathf.Abs(d.x - x) < 0.1f && Mathf.Abs(d.y - y) < 0.1f);
		}

		// A dot goes with each ship that goes, the last with the wave.
		Play.RunUntil(() => ships.Count < 5, 60 * 8);
		Assert.Equal(ships.Count, MiniMapDots().Count);
		Play.RunUntil(() => LevelLogic.current.waves.Count == 0, 60 * 4);
		Assert.Empty(MiniMapDots());
	}

	[Fact]
	public void LoggerTestLogsTheTypedTextAtEachLevelAndTheSystemInfo()
	{
		Scene.New();
		Lines log = Scene.LoggingProfile().AddComponent<Lines>();
		// All four levels reach the logger.
		log.logInfo = log.logDebug = log.logWarning = log.logError = true;
		Add<LoggerTest>("LoggerTest");
		// Seven backspaces and then hello: the lines below show hello alone logged at each level.
		Input.TypeText("\b\b\b\b\b\b\bhello");
		Engine.Step();
		foreach (string label in new[] { "Info", "Debug", "Warning", "Error", "Log system info" })
		{
			// Each button is pressed and a frame stepped, so each press is handled before the
			// next.
			GUI.Press(label);
			Engine.Step();
		}
		Assert.Equal(new[] { "info hello", "debug hello", "warning hello", "error hello" }, log.lines.GetRange(0, 4));
		// The fifth line is the system info, from its platform to its render targets.
		Assert.StartsWith("info Platform: ", log.lines[4]);
		Assert.EndsWith("\nRenderTargets: 0", log.lines[4]);
	}

	/// <summary>
	/// Makes an object of that name with a T on it.
	/// </summary>
	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// A fresh scene with the application manager set up, for the path and battle tests.
	/// </summary>
	static void GameScene()
	{
		Scene.New();
		ApplicationManager.Initialize();
	}

	/// <summary>
	/// A bare transform at a place, used as a waypoint, target or parent.
	/// </summary>
	static Transform Point(float x, float y, float z)
	{
		Transform t = new GameObject("Waypoint").transform;
		t.position = new Vector3(x, y, z);
		return t;
	}

	/// <summary>
	/// Makes the path on its own object, moving a new object named after the target along the
	/// points at 10 units a second and turning it to face its way.
	/// </summary>
	static PathController Route(string target, Transform[] points, EasingLoopType loop)
	{
		PathController p = Add<PathController>(target + "Path");
		p.target = new GameObject(target).transform;
		p.waypoints = points;
		p.speed = 10;
		p.loopType = loop;
		p.align = true;
		return p;
	}

	/// <summary>
	/// Fixed steps, so the time run is frames times dt: Run(6, 0.5f) is 3 seconds.
	/// </summary>
	static void Run(int frames, float dt)
	{
		for (int i = 0; i < frames; i++)
			Engine.Step(dt);
	}

	/// <summary>
	/// At most 99 steps of an eighth of a second, about 12 seconds, stopping early once done; the
	/// last check makes a timeout fail.
	/// </summary>
	static void Until(System.Func<bool> done)
	{
		for (int i = 0; i < 99 && !done(); i++)
			Engine.Step(0.125f);
		Assert.True(done());
	}

	// The dots that the minimap's camera shows inside its frame, in screen pixels from the top left;
	// the particles are kept in their system's space.
	static List<Vector2> MiniMapDots()
	{
		particle_minimap map = HUDMiniMap.dots;
		// The buffer holds as many particles as the map allows; GetParticles fills it and says how
		// many.
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[map.maxPart];
		int count = map.particleSystem.GetParticles(particles);
		List<Vector2> dots = new List<Vector2>();
		for (int i = 0; i < count; i++)
		{
			// The system's place is added back before the minimap's camera projects the particle.
			Vector3 at = map.myCam.WorldToScreenPoint(map.transform.position + particles[i].position);
			// Screen y counts from the bottom, the frame's rect from the top, so y is flipped to
			// compare them.
			Vector2 dot = new Vector2(at.x, Screen.height - at.y);
			// Particles that fall outside the frame are not counted as dots.
			if (HUDMiniMap.frame.screenRect.Contains(dot))
				dots.Add(dot);
		}
		return dots;
	}
}
