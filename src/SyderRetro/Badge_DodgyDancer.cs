/*
 * A multiplier badge for winning a level with zero hits and zero body hits, both read from
 * level-only stats.
 */
namespace SyderRetro{
	public class Badge_DodgyDancer : SyderRetroBadgeLogic_MUL{
	
		public Badge_DodgyDancer() : base(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			// WIN is the shared static flag that the outro states set before badges are processed.
			// A level lost without a hit still fails this check.
			return (SyderRetroStats.Self.GetLevelStat("PlayerHitsCount").floatValue == 0) && (SyderRetroStats.Self.GetLevelStat("PlayerBodyHits").floatValue == 0) && WIN;
		}
		
		//==================================================
		//          GETVALUETOMUL
		//==================================================
		public override float GetValueToMul() {
			// Applied through the inherited Compute: LASTMUL 1.1 (after ArcadeMaster) becomes
			// 1.375.
			return  1.25f;
		}
	}
}
