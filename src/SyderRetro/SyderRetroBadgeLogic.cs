/*
 * The base for badges and achievements. Check decides eligibility, and Compute applies an effect
 * to a value. The static fields are shared by every badge instance.
 */
namespace SyderRetro{
	public class SyderRetroBadgeLogic{
		
		/// <summary>
		/// Set by the level outro states before badges are processed, and read by checks such as
		/// Badge_DodgyDancer.
		/// </summary>
		public static bool WIN;
		protected static bool LOSE{get{return !WIN;}}
		public static float LASTSUM;
		/// <summary>
		/// Starts at 1 so that each multiplier badge's Compute multiplies it.
		/// </summary>
		public static float LASTMUL = 1;
		
		public bool achievement;
		
		public SyderRetroBadgeLogic(){}
		
		public virtual bool Check(){
			return false;
		}
		public virtual float Compute(float val){
			return val;
		}
		public virtual float GetValueToMul(){
			return 1f;
		}
		public virtual float GetValueToSum(){
			return 0f;
		}
	}
}
