/*
 * Unit tests for the library layer: state changes, the application manager's process loop and
 * pause flag, easings, and GUI layout, hit-testing and removal by name. Tests that need time call
 * Tick, which advances the engine clock and then runs one application-manager update per frame.
 * Scene-based tests begin with Scene.New, and those using processes or easings also call
 * ApplicationManager.Initialize before anything is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using z4g0Lib.Events;
using z4g0Lib.Processes;
using z4g0Lib.States;
using z4g0Lib.Tween;

public class LibTests
{
	/// <summary>
	/// A state that records its init and destroy calls in a shared log; onInit runs inside
	/// Initialize, so a test can start another change while one is still in progress.
	/// </summary>
	class Stage : State
	{
		public string name;
		public List<string> log;
		public Action onInit;
		public override void Initialize() { log.Add("init " + name); onInit?.Invoke(); }
		public override void Destroy() { log.Add("destroy " + name); }
	}

	/// <summary>
	/// A process that logs each lifecycle call; onUpdate lets a test act from inside the process
	/// loop during an update.
	/// </summary>
	class Proc : IProcess
	{
		public string name;
		public List<string> log;
		public bool ignorePause { get; set; }
		public Action onUpdate;
		public void Initialize() { log.Add(name + " init"); }
		public void Update() { log.Add(name + " update"); onUpdate?.Invoke(); }
		public void Destroy() { log.Add(name + " destroy"); }
	}

	/// <summary>
	/// Each frame advances the engine by dt and then runs one ApplicationManager.Update, so
	/// processes and easings see the same step.
	/// </summary>
	static void Tick(int frames, float dt)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Step(dt);
			ApplicationManager.Update();
		}
	}

	[Fact]
	public void StateChangeDestroysOldThenInitializesNewAndANestedChangeWins()
	{
		List<string> log = new List<string>();
		StateManager states = new StateManager();
		Stage a = new Stage { name = "a", log = log }, b = new Stage { name = "b", log = log }, c = new Stage { name = "c", log = log };
		// b's Initialize changes to c during the change to b; the expected log shows b destroyed
		// right after its own init and c left as current.
		b.onInit = () => b.StateManager.Change(c);
		states.Change(a);
		states.Change(b);
		Assert.Equal(new[] { "init a", "destroy a", "init b", "destroy b", "init c" }, log);
		Assert.Same(c, states.Current);
	}

	[Fact]
	public void ApplicationManagerRunsProcessesAndPauseStopsThoseThatDoNotIgnoreItButNotTheTweens()
	{
		Scene.New();
		ApplicationManager.Initialize();
		Assert.NotNull(ApplicationManager.Services.Get<IEventManager>());
		List<string> log = new List<string>();
		// Only b ignores pause; a and c stop while PAUSE_PROCESSES is set.
		Proc a = new Proc { name = "a", log = log }, b = new Proc { name = "b", log = log, ignorePause = true }, c = new Proc { name = "c", log = log };
		// a is added straight to Processes, while b and c go through Run; the expected log has an
		// init entry for a only.
		ApplicationManager.Processes.Add(a);
		ApplicationManager.Run(b);
		ApplicationManager.Run(c);
		// During a's update in the first tick, c is stopped, so "c destroy" comes before b's
		// update and c never updates.
		a.onUpdate = () => ApplicationManager.Stop(c);
		float eased = -1;
		// Linear 0 to 1 over one second: two ticks of 0.25 give 0.5 even though the second tick
		// runs paused, so pause does not hold easings.
		Easing.easeFloat(0, 1, 1, EasingType.Linear).setOnEasingProgressFloat((e, v) => eased = v);
		Tick(1, 0.25f);
		a.onUpdate = null;
		ApplicationManager.PAUSE_PROCESSES = true;
		Tick(1, 0.25f);
		Assert.Equal(0.5f, eased);
		ApplicationManager.Stop(b);
		// Stopping null must not throw or add to the log.
		ApplicationManager.Stop(null);
		ApplicationManager.PAUSE_PROCESSES = false;
		Tick(1, 0.25f);
		Assert.Equal(new[] { "a init", "a update", "c destroy", "b update", "b update", "b destroy", "a update" }, log);
	}

	[Fact]
	public void EasingsFollowTheirCurvesEndOnTargetAndCompleteOnceUnlessTheirGroupIsRemoved()
	{
		Scene.New();
		ApplicationManager.Initialize();
		EasingType[] types = { EasingType.Linear, EasingType.OutCubic, EasingType.InOutCubic, EasingType.InOutQuintic };
		List<float>[] seen = types.Select(t => new List<float>()).ToArray();
		// One slot per curve plus a fifth for the delayed easing.
		int[] done = new int[types.Length + 1];
		for (int i = 0; i < types.Length; i++)
		{
			// Copy of the loop index, so each closure writes to its own list.
			int n = i;
			Easing.easeFloat(2, 6, 1, types[i]).setOnEasingProgressFloat((e, v) => seen[n].Add(v)).setOnEasingComplete(() => done[n]++);
		}
		List<float> late = new List<float>();
		// After its 0.5 s delay this easing reports 2 and then rises by 1 per 0.25 s tick,
		// reaching 6 within the eight ticks run.
		Easing.easeFloat(2, 6, 1, EasingType.Linear).setDelay(0.5f).setOnEasingProgressFloat((e, v) => late.Add(v)).setOnEasingComplete(() => done[4]++);
		Vector3 end = new Vector3(4, -2, 8), kept = Vector3.zero;
		int removed = 0;
		// Progress adds 1 per tick, completion 100 and removal 10; one tick, then removing group
		// "g", gives 1 + 10 = 11: no more progress and no completion.
		Easing.easeVector3(Vector3.zero, end, 1, EasingType.OutCubic, "g").setOnEasingProgressVector3((e, v) => removed++).setOnEasingComplete(() => removed += 100).setOnEasingremoved(e => removed += 10);
		Easing.easeVector3(Vector3.zero, end, 1, EasingType.OutCubic, "h").setOnEasingProgressVector3((e, v) => kept = v);
		Tick(1, 0.25f);
		EasingManager.removeEasingGroup("g");
		Tick(7, 0.25f);
		Assert.Equal(11, removed);
		Scene.Near(end, kept);
		Assert.Equal(new[] { 3f, 4, 5, 6 }, seen[0]);
		// OutCubic is 1 - (1 - t)^3; at t = 0.25 that is 0.578125, and 2 + 4 × 0.578125 = 4.3125.
		Assert.Equal(new[] { 4.3125f, 5.5f, 5.9375f, 6 }, seen[1]);
		// InOutCubic is 4t^3 in the first half; at t = 0.25 that is 0.0625, giving 2.25. The
		// second half mirrors it, so t = 0.75 gives 5.75.
		Assert.Equal(new[] { 2.25f, 4, 5.75f, 6 }, seen[2]);
		// InOutQuintic is 16t^5 in the first half; at t = 0.25 that is 0.015625, giving 2.0625.
		Assert.Equal(new[] { 2.0625f, 4, 5.9375f, 6 }, seen[3]);
		Assert.Equal(new[] { 2f, 3, 4, 5, 6 }, late);
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, done);
	}

	static EvilGuiPanel Panel(string name, int x, int y, int w, int h, EvilGuiComponent parent, EvilGuiComponent.Align v, EvilGuiComponent.Align hz)
	{
		return EvilGuiPanel.create(name, x, y, w, h, parent, v, hz);
	}

	[Fact]
	public void GuiAlignsAgainstParentAndScreen()
	{
		Scene.New();
		EvilGuiComponent.Align[] vs = { EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Bottom };
		EvilGuiComponent.Align[] hs = { EvilGuiComponent.Align.Left, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Right };
		// Bottom-right on the screen with offset (10, 20): 870 + 400 + 10 = 1280 and 500 + 200 +
		// 20 = 720, so the offset is measured inward from the aligned edges.
		EvilGuiPanel box = Panel("A", 10, 20, 400, 200, null, vs[2], hs[2]);
		Assert.Equal(new Rect(870, 500, 400, 200), box.screenRect);
		// Children 40×20 at offset (3, 5) inside the box: left 870 + 3 = 873, middle 870 + 180 + 3
		// = 1053, right 870 + 400 - 40 - 3 = 1227. Likewise top 505, middle 595, bottom 675.
		int[] xs = { 873, 1053, 1227 }, ys = { 505, 595, 675 };
		for (int i = 0; i < 3; i++)
			for (int j = 0; j < 3; j++)
				Assert.Equal(new Rect(xs[j], ys[i], 40, 20), Panel("A." + i + j, 3, 5, 40, 20, box, vs[i], hs[j]).screenRect);
		// Centered on the screen: (1280 - 40) / 2 = 620 and (720 - 20) / 2 = 350.
		Assert.Equal(new Rect(620, 350, 40, 20), Panel("B", 0, 0, 40, 20, null, vs[1], hs[1]).screenRect);
	}

	[Fact]
	public void ClickGoesToTheTopmostComponent()
	{
		Scene.New();
		List<string> log = new List<string>();
		EvilGuiButton low = EvilGuiButton.create("G.low", "low", 100, 100, 200, 100);
		EvilGuiButton high = EvilGuiButton.create("G.high", "high", 150, 150, 200, 100);
		foreach (EvilGuiButton b in new[] { low, high })
		{
			b.registerDelegate("onMouseDown", (p, c) => log.Add(c.text + " down"));
			b.registerDelegate("onMouseUp", (p, c) => log.Add(c.text + " up"));
		}
		// The area both buttons cover: x from 150 to 300 and y from 150 to 200.
		Rect overlap = new Rect(150, 150, 150, 50);
		// Before zorder is set, high gets the click; after low.zorder = 2, low gets it. A click at
		// (25, 25) hits neither button and logs nothing.
		Play.Click(overlap);
		low.zorder = 2;
		Play.Click(overlap);
		Play.Click(new Rect(0, 0, 50, 50));
		Assert.Equal(new[] { "high down", "high up", "low down", "low up" }, log);
	}

	[Fact]
	public void DestroyGuiRemovesTheNamedGuiOnly()
	{
		Scene.New();
		EvilGuiComponent modal = EvilGuiPanel.create("Modal", 0, 0, 10, 10);
		EvilGuiComponent part = EvilGuiPanel.create("Modal.part", 0, 0, 10, 10);
		EvilGuiPanel.create("ModalX.part", 0, 0, 10, 10);
		EvilGuiPanel.create("Other", 0, 0, 10, 10);
		// Removes "Modal" and "Modal.part" but not "ModalX.part", so a name is matched as the
		// given name followed by a dot.
		EvilGui.instance().destroyGui("Modal");
		Assert.Equal(new[] { "ModalX.part", "Other" }, EvilGui.instance().components.Select(c => c.name));
		// Destroyed Unity objects compare equal to null.
		Assert.True(modal == null && part == null);
	}
}
