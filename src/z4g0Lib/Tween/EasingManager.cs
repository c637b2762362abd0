using UnityEngine;
using System.Collections.Generic;

namespace z4g0Lib.Tween
{
	/// <summary>
	/// Holds the live tweens and advances them by Time.deltaTime once a frame, paused or not: an
	/// object of the scene, made with the first tween, drives it.
	/// </summary>
	public static class EasingManager
	{
		static readonly List<Easing> _easings = new List<Easing>();
		static GameObject _driver;

		class Driver : MonoBehaviour
		{
			void Update()
			{
				EasingManager.Update();
			}
		}

		/// <summary>
		/// Tweens created by a handler during this call start on the next one; tweens removed by
		/// a handler are not advanced again.
		/// </summary>
		public static void Update()
		{
			float deltaTime = Time.deltaTime;
			foreach (Easing easing in _easings.ToArray())
			{
				if (_easings.Contains(easing))
					easing.Advance(deltaTime);
			}
		}

		/// <summary>
		/// Removes every tween of the group without completing it and calls their removed handlers.
		/// </summary>
		public static void removeEasingGroup(string group)
		{
			if (group == null)
				return;
			List<Easing> removed = _easings.FindAll(easing => easing.group == group);
			_easings.RemoveAll(easing => easing.group == group);
			foreach (Easing easing in removed)
				easing.Removed();
		}

		internal static void Add(Easing easing)
		{
			if (_driver == null)
			{
				_driver = new GameObject("EasingManager");
				_driver.AddComponent<Driver>();
			}
			_easings.Add(easing);
		}

		internal static bool Remove(Easing easing)
		{
			return _easings.Remove(easing);
		}
	}
}
