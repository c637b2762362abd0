/*
 * The player creation state. It ensures a Player exists. It leads on to ship selection and passes
 * its own back target on, so this screen is skipped when going back.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_PlayerCreation : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_PlayerCreation(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			// An existing player is kept; a new one is created only when none exists.
			if(_parentGamelogic.player == null){
				_parentGamelogic.player = new Player();
			}
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		
		//==================================================
		//         GOTOSHIPSELECTION
		//==================================================
		public void GoToShipSelection(){
				// Ship selection receives this state's _previousState, not this state, through
				// GetPreviousState.
				Change(new SyderRetroLogicState_ShipSelection(_parentGamelogic));
		}
		//==================================================
		//         GETPREVIOUSSTATE
		//==================================================
		override public SyderRetroLogicState GetPreviousState(){
			// For example, MainMenu to PlayerCreation to ShipSelection gives ShipSelection the
			// back target MainMenu. If this state has none, ship selection's back input does
			// nothing.
			return _previousState;
		}
	}
}
