/*
 * Sums the level and global PlayerBodyKills counts and reports them as progress on a 250-kill
 * achievement.
 */
namespace SyderRetro{
	public class Achievement_LuchaLibre_L2 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_LuchaLibre_L2(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerBodyKills").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerBodyKills").floatValue;
			// Returns true once the sum reaches 250; for example, 50 body kills reports 20%.
			// Nothing is reported after the achievement is earned.
			return checkAndReportProgressive("LuchaLibre_L2",val,250);
		}
	}
}
