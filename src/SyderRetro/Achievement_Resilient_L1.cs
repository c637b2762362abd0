/*
 * Counts the hits taken that were not absorbed, over the level and global stats combined, and
 * reports them as progress toward 100.
 */
namespace SyderRetro{
	public class Achievement_Resilient_L1 : SyderRetroBadgeLogic_Achievement{
	
		public Achievement_Resilient_L1(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float absBul = SyderRetroStats.Self.GetGlobalStat("PlayerAbsorbedBullets").floatValue + SyderRetroStats.Self.GetLevelStat("PlayerAbsorbedBullets").floatValue;
			// Hits minus absorbed bullets: 150 hits with 50 absorbed gives 100 and completes the
			// achievement. 300 hits with 50 absorbed reports 250%, because progress is not capped.
			float val = SyderRetroStats.Self.GetGlobalStat("PlayerHitsCount").floatValue + SyderRetroStats.Self.GetLevelStat("PlayerHitsCount").floatValue-absBul;
			return checkAndReportProgressive("Resilient_L1",val,100);
		}
	}
}
