/*
 * A badge whose Compute folds its GetValueToMul factor into the shared LASTMUL instead of changing
 * the value.
 */
namespace SyderRetro{
	public class SyderRetroBadgeLogic_MUL : SyderRetroBadgeLogic{
		
		public SyderRetroBadgeLogic_MUL(){}
		
		//==================================================
		//          COMPUTE
		//==================================================
		public override float Compute(float val) {
			// The factors accumulate across badges: 1.1 then 1.25 leaves LASTMUL at 1.375.
			LASTMUL *= GetValueToMul();
			return val;
		}
	}
}
