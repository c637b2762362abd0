/*
 * The end-of-game screen state. After base initialization it reports the end-game metric and
 * starts its music track. Back is not overridden, so back input only raises OnBack.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_EndGame : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_EndGame(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			// The metric is reported through the current game's logic, not through
			// _parentGamelogic.
			SyderRetroGame.current.logic.metrics.EndGame();
			SyderRetroAudio.Self.PlayMusic("Outer space pilot");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
	}
}
