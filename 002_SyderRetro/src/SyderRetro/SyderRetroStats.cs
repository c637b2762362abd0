using System;

namespace SyderRetro
{
	public class SyderRetroStats
	{
		public static SyderRetroStats Self {
			get { throw new NotImplementedException("issue 7"); }
		}

		public AttributeLogic GetLevelStat(string name) {
			throw new NotImplementedException("issue 7");
		}

		public AttributeLogic GetGlobalStat(string name) {
			throw new NotImplementedException("issue 10");
		}

		public AttributeLogic GetMatchStat(string name) {
			throw new NotImplementedException("issue 10");
		}

		public void LevelStatAdd(string name, float amount) {
			throw new NotImplementedException("issue 7");
		}

		public void SaveGlobalStats() {
			throw new NotImplementedException("issue 10");
		}

		public void DumpLevelStatsToGlobalStatsAdding() {
			throw new NotImplementedException("issue 10");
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
