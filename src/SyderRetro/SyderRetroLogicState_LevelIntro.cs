/*
 * The pre-level intro state. It starts the intro music. Back returns to ship selection.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_LevelIntro : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LevelIntro(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			// The music starts after the base state setup.
			SyderRetroAudio.Self.PlayMusic("drone_con_blip");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// Switches state first, then raises OnBack through the base.
			Change(new SyderRetroLogicState_ShipSelection(_parentGamelogic));
			base.Back();
		}
	}
}
