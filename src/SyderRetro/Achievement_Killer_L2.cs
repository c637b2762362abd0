/*
 * Sums the level and global PlayerKills counts and reports them as progress on a 5000-kill
 * achievement.
 */
namespace SyderRetro{
	public class Achievement_Killer_L2 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Killer_L2(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float val = SyderRetroStats.Self.GetLevelStat("PlayerKills").floatValue;
			val += SyderRetroStats.Self.GetGlobalStat("PlayerKills").floatValue;
			// Returns true once the sum reaches 5000; for example, 500 kills reports 10%, and the
			// report stops once earned.
			return checkAndReportProgressive("Killer_L2",val,5000);
		}
	}
}
