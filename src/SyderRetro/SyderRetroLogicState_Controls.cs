/*
 * The controls screen state. Initialize and Update only forward to the base, so back input just
 * raises OnBack without changing state.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_Controls : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_Controls(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
	}
}
