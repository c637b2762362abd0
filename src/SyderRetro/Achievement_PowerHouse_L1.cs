/*
 * Sums the level and global PlayerPowerUPsPicked counts and reports them as progress on a
 * 500-pickup achievement.
 */
namespace SyderRetro{
	public class Achievement_PowerHouse_L1 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_PowerHouse_L1(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerPowerUPsPicked").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerPowerUPsPicked").floatValue;
			// Returns true once the sum reaches 500; for example, 100 pickups reports 20%. Nothing
			// is reported after the achievement is earned.
			return checkAndReportProgressive("PowerHouse_L1",val,500);
		}
	}
}
