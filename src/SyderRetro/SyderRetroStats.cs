using System;
using System.Collections.Generic;

namespace SyderRetro
{
	/// <summary>
	/// The game's statistics as attribute groups: the level's (Points, PlayerKills, PlayerFlipCount...
	/// of the level being played), the match's (the run's: its levels' stats added up as each level
	/// ends) and the global ones, over every run, kept in EvilPlayerPrefs under GLOBALSTATS_KEY. A
	/// stat that was never set reads 0.
	/// </summary>
	public class SyderRetroStats
	{
		public const string GLOBALSTATS_KEY = "GlobalStats";

		protected static SyderRetroStats _instance;

		protected AttributesGroupLogic _levelStats = new AttributesGroupLogic();
		protected AttributesGroupLogic _matchStats = new AttributesGroupLogic();
		protected AttributesGroupLogic _globalStats;

		/// <summary>
		/// One of every badge and achievement class (every subclass of SyderRetroBadgeLogic).
		/// </summary>
		protected List<SyderRetroBadgeLogic> _badges;

		/// <summary>
		/// The badges (not the achievements) that the last ProcessBadges gave, in the order applied.
		/// </summary>
		public List<SyderRetroBadgeLogic> lastBadges = new List<SyderRetroBadgeLogic>();

		/// <summary>
		/// The player's ship attributes kept for a level by the name of that level.
		/// </summary>
		protected Dictionary<string, string> _powerUpStates = new Dictionary<string, string>();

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
			return _matchStats.GetAttribute(name);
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

		/// <summary>
		/// Adds each level stat to the match stat of its name; the level stats then start again
		/// from 0.
		/// </summary>
		public void DumpLevelStatsToMatchStatsAdding() {
			_matchStats.CopyFromAddingFloatValues(_levelStats);
			_levelStats.RevertAllAttributesToDef();
		}

		/// <summary>
		/// Adds each match stat to the global stat of its name. The match stats stay, so the score
		/// screen still has the run's Points; NewMatch clears them.
		/// </summary>
		public void DumpMatchStatsToGlobalStatsAdding() {
			globalStats.CopyFromAddingFloatValues(_matchStats);
		}

		/// <summary>
		/// A run starts: no match stats yet, and no ship attributes kept from an earlier run.
		/// </summary>
		public void NewMatch() {
			_matchStats.RevertAllAttributesToDef();
			_powerUpStates.Clear();
		}

		protected List<SyderRetroBadgeLogic> badges {
			get {
				if (_badges == null) {
					_badges = new List<SyderRetroBadgeLogic>();
					foreach (Type type in typeof(SyderRetroBadgeLogic).Assembly.GetTypes()) {
						if (type.IsSubclassOf(typeof(SyderRetroBadgeLogic)))
							_badges.Add((SyderRetroBadgeLogic)Activator.CreateInstance(type));
					}
				}
				return _badges;
			}
		}

		/// <summary>
		/// Checks every badge and achievement against the level's stats (SyderRetroBadgeLogic.WIN set
		/// before), and gives the level's Points what those that apply add (LASTSUM), then what
		/// they multiply (LASTMUL), then the difficulty's BadgeMultiplier.
		/// </summary>
		public void ProcessBadges() {
			SyderRetroBadgeLogic.LASTSUM = 0;
			SyderRetroBadgeLogic.LASTMUL = 1;
			lastBadges.Clear();
			AttributeLogic points = GetLevelStat("Points");
			float val = points.floatValue;
			foreach (SyderRetroBadgeLogic badge in badges) {
				if (!badge.Check())
					continue;
				val = badge.Compute(val);
				if (!(badge is SyderRetroBadgeLogic_Achievement))
					lastBadges.Add(badge);
			}
			SyderRetroBadgeLogic.LASTSUM = val - points.floatValue;
			points.floatValue = val * SyderRetroBadgeLogic.LASTMUL * SyderRetroOptions.currentDifficulty.BadgeMultiplier;
		}

		protected PlayerLogicShip playerShip {
			get { return SyderRetroGame.current.logic.player.ship; }
		}

		/// <summary>
		/// Keeps the player's ship attributes (its power-ups among them) as the won level leaves
		/// them, for the level of that name that they start: a loss there starts it again from them.
		/// </summary>
		public void SavePowerUpState(string nextLevelName) {
			_powerUpStates[nextLevelName] = playerShip.attributes.Serialize();
		}

		/// <summary>
		/// After a won level the ship goes on with what it has, at full health.
		/// </summary>
		public void SetUpPlayerShipAttributesForNextLevel() {
			playerShip.attributes.GetAttribute(AttributeDef.HEALTH).RevertToDef();
		}

		/// <summary>
		/// After a lost level the ship starts it again with the lives it has left, at full health,
		/// with the attributes kept for the level when it began it, or its definition's when the
		/// difficulty resets power-ups or none were kept (the run's first level).
		/// </summary>
		public void SetUpPlayerShipAttributesForNextLevelOnLose() {
			AttributesGroupLogic attributes = playerShip.attributes;
			float lives = attributes.GetAttribute(AttributeDef.LIFEQTY).floatValue;
			attributes.RevertAllAttributesToDef();
			string state;
			if (!SyderRetroOptions.currentDifficulty.ResetPowerUps && _powerUpStates.TryGetValue(SyderRetroLogicState_Game.LEVELNAME, out state)) {
				attributes.Unserialize(state);
				attributes.GetAttribute(AttributeDef.HEALTH).RevertToDef();
			}
			attributes.GetAttribute(AttributeDef.LIFEQTY).floatValue = lives;
		}
	}
}
