/*
 * The credits screen state. After base initialization it reports the credits metric and starts the
 * credits music. Back is not overridden, so back input only raises OnBack.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_Credits : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_Credits(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			// The metric is reported before the music starts, both after the base state setup.
			SyderRetroGame.current.logic.metrics.Credits();
			SyderRetroAudio.Self.PlayMusic("Everything is just for a while");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
	}
}
