using System;

namespace SyderRetro
{
	/// <summary>
	/// The game's statistics as attribute groups: the level's (Points, PlayerKills, PlayerFlipCount...
	/// of the level being played) and the global ones, over every run, kept in EvilPlayerPrefs under
	/// GLOBALSTATS_KEY. A stat that was never set reads 0.
	/// </summary>
	public class SyderRetroStats
	{
		public const string GLOBALSTATS_KEY = "GlobalStats";

		protected static SyderRetroStats _instance;

		protected AttributesGroupLogic _levelStats = new AttributesGroupLogic();
		protected AttributesGroupLogic _globalStats;

		/// <summary>
		/// Created on first use.
		/// </summary>
		public static SyderRetroStats Self {
			get {
				if (_instance == null)
					_instance = new SyderRetroStats();
				return _instance;
			}
		}

		public AttributeLogic GetLevelStat(string name) {
			return _levelStats.GetAttribute(name);
		}

		/// <summary>
		/// The global stats as the last save left them, read on first use.
		/// </summary>
		protected AttributesGroupLogic globalStats {
			get {
				if (_globalStats == null) {
					_globalStats = new AttributesGroupLogic();
					_globalStats.Unserialize(EvilPlayerPrefs.GetString(GLOBALSTATS_KEY));
				}
				return _globalStats;
			}
		}

		public AttributeLogic GetGlobalStat(string name) {
			return globalStats.GetAttribute(name);
		}

		public AttributeLogic GetMatchStat(string name) {
			throw new NotImplementedException("issue 10");
		}

		public void LevelStatAdd(string name, float amount) {
			GetLevelStat(name).AddFloat(amount);
		}

		/// <summary>
		/// Writes the global stats into EvilPlayerPrefs.
		/// </summary>
		public void SaveGlobalStats() {
			EvilPlayerPrefs.SetString(GLOBALSTATS_KEY, globalStats.Serialize());
		}

		/// <summary>
		/// Adds each level stat to the global stat of its name; the level stats then start again
		/// from 0.
		/// </summary>
		public void DumpLevelStatsToGlobalStatsAdding() {
			globalStats.CopyFromAddingFloatValues(_levelStats);
			_levelStats.RevertAllAttributesToDef();
		}

		public void DumpLevelStatsToMatchStatsAdding() {
			throw new NotImplementedException("issue 10");
		}

		public void DumpMatchStatsToGlobalStatsAdding() {
			throw new NotImplementedException("issue 10");
		}

		public void ProcessBadges() {
			throw new NotImplementedException("issue 10");
		}

		public void SavePowerUpState(string nextLevelName) {
			throw new NotImplementedException("issue 10");
		}

		public void SetUpPlayerShipAttributesForNextLevel() {
			throw new NotImplementedException("issue 10");
		}

		public void SetUpPlayerShipAttributesForNextLevelOnLose() {
			throw new NotImplementedException("issue 10");
		}
	}
}
