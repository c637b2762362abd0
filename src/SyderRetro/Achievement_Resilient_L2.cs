/*
 * Counts the hits taken that were not absorbed, over the level and global stats combined, and
 * reports them as progress toward 250.
 */
namespace SyderRetro{
	public class Achievement_Resilient_L2 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Resilient_L2(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float absBul = SyderRetroStats.Self.GetGlobalStat("PlayerAbsorbedBullets").floatValue + SyderRetroStats.Self.GetLevelStat("PlayerAbsorbedBullets").floatValue;
			// Hits minus absorbed bullets: 200 hits with 75 absorbed gives 125, which reports 50%.
			// The check returns true from 250 upward, and progress is not capped at 100%.
			float val = SyderRetroStats.Self.GetGlobalStat("PlayerHitsCount").floatValue + SyderRetroStats.Self.GetLevelStat("PlayerHitsCount").floatValue-absBul;
			return checkAndReportProgressive("Resilient_L2",val,250);
		}
	}
}
