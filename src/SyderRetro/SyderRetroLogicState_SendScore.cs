/*
 * The score-sending state. When it is destroyed it clears the leaderboard data provider's
 * observers before the base teardown.
 */
using UnityEngine;
using InfiniteBytes;

namespace SyderRetro{
	public class SyderRetroLogicState_SendScore : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_SendScore(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
		}
		
		//==================================================
		//         DESTROY
		//==================================================
		override public void Destroy() {
			// Clears the provider's observers before the base teardown.
			LeaderBoardManager.Self.dataProvider.ClearObsevers();
			base.Destroy();
		}
	}
}
