/*
 * Sums the level and global PlayerBulletsFired counts and reports them as progress on a
 * 150000-shot achievement.
 */
namespace SyderRetro{
	public class Achievement_Gunner_L3 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Gunner_L3(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerBulletsFired").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerBulletsFired").floatValue;
			// Returns true once the sum reaches 150000; for example, 30000 reports 20%. Nothing is
			// reported after the achievement is earned.
			return checkAndReportProgressive("Gunner_L3",val,150000);
		}
	}
}
