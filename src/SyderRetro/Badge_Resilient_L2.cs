/*
 * An additive badge for a level in which 25 to 39 hits were not absorbed, counted from level stats
 * only.
 */
namespace SyderRetro{
	public class Badge_Resilient_L2 : SyderRetroBadgeLogic_SUM{
		
		public Badge_Resilient_L2() : base(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float absBul = SyderRetroStats.Self.GetLevelStat("PlayerAbsorbedBullets").floatValue;
			float val = SyderRetroStats.Self.GetLevelStat("PlayerHitsCount").floatValue-absBul;
			// 40 unabsorbed hits fails this check, and no badge in this code covers that count.
			// For example, 45 hits with 10 absorbed gives 35, which passes.
			return val >= 25 && val < 40;
		}
		
		//==================================================
		//          GETVALUETOSUM
		//==================================================
		public override float GetValueToSum() {
			// The inherited SUM Compute adds this amount, turning 1000 into 1500.
			return  500;
		}
	}
}
