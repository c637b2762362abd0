/*
 * An additive badge for a level in which 10 to 24 hits were not absorbed, counted from level stats
 * only.
 */
namespace SyderRetro{
	public class Badge_Resilient_L1 : SyderRetroBadgeLogic_SUM{
		
		public Badge_Resilient_L1() : base(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			float absBul = SyderRetroStats.Self.GetLevelStat("PlayerAbsorbedBullets").floatValue;
			float val = SyderRetroStats.Self.GetLevelStat("PlayerHitsCount").floatValue-absBul;
			// The lower bound is inclusive and the upper exclusive, so this band does not overlap
			// Badge_Resilient_L2's: 30 hits with 8 absorbed gives 22 and passes, while 25 does
			// not.
			return val >= 10 && val < 25;
		}
		
		//==================================================
		//          GETVALUETOSUM
		//==================================================
		public override float GetValueToSum() {
			// The inherited SUM Compute adds this amount, turning 1000 into 1250.
			return  250;
		}
	}
}
