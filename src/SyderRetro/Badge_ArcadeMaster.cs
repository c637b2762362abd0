/*
 * A multiplier badge granted when the current level's RetroStyle stat is positive.
 */
namespace SyderRetro{
	public class Badge_ArcadeMaster : SyderRetroBadgeLogic_MUL{
	
		public Badge_ArcadeMaster() : base(){}
		
		//==================================================
		//          CHECK
		//==================================================
		public override bool Check() {
			return (SyderRetroStats.Self.GetLevelStat("RetroStyle").floatValue > 0);
		}
		
		//==================================================
		//          GETVALUETOMUL
		//==================================================
		public override float GetValueToMul() {
			// When the check passes, the inherited Compute multiplies the shared LASTMUL by 1.1,
			// so from its initial 1 it becomes 1.1.
			return  1.1f;
		}
	}
}
