/*
 * Helpers that every test file shares: New resets the engine and, by reflection, clears the logger
 * and the easing list held in statics, so nothing carries from one test to the next, and the tests
 * run one at a time for that shared state. TempDir, LoggingProfile and Near give fresh folders,
 * loggers and vector checks.
 */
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
		((System.Collections.IList)typeof(z4g0Lib.Tween.EasingManager).GetField("_easings", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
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
