/*
 * A badge whose Compute returns the value plus its GetValueToSum bonus, with no shared state.
 */
namespace SyderRetro{
	public class SyderRetroBadgeLogic_SUM : SyderRetroBadgeLogic{
		
		public SyderRetroBadgeLogic_SUM(){}
		
		//==================================================
		//          COMPUTE
		//==================================================
		public override float Compute(float val) {
			// For example, 1000 with a 250 bonus returns 1250.
			return val+GetValueToSum();
		}
	}
}
