/*
 * The preloader state. It writes a trace log line on every frame after the base update.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_PreLoader : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_PreLoader(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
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
			Trace.Log("PreLoader");
		}
	}
}
