/*
 * Sums the level and global PlayerKills counts and reports them as progress on a 10000-kill
 * achievement.
 */
namespace SyderRetro{
	public class Achievement_Killer_L3 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Killer_L3(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerKills").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerKills").floatValue;
			// Returns true once the sum reaches 10000; for example, 2500 reports 25%, and the
			// report stops once earned.
			return checkAndReportProgressive("Killer_L3",val,10000);
		}
	}
}
