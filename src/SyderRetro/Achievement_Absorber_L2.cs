/*
 * Sums the level and global PlayerAbsorbedBullets counts and reports them as progress on a
 * 5000-bullet achievement.
 */
namespace SyderRetro{
	public class Achievement_Absorber_L2 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Absorber_L2(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerAbsorbedBullets").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerAbsorbedBullets").floatValue;
			// Returns true once the sum reaches 5000; for example, 1250 reports 25%. Nothing is
			// reported after the achievement is earned.
			return checkAndReportProgressive("Absorber_L2",val,5000);
		}
	}
}
