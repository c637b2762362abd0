/*
 * A control-definition screen state. Initialize and Update only forward to the base, so back input
 * just raises OnBack and leaves the state unchanged.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_Controls_Define : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_Controls_Define(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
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
