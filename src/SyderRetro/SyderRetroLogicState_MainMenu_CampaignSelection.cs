/*
 * The campaign selection state. It starts the menu music. GoToNewGame opens level selection. Back
 * can be vetoed by OnQuit; otherwise it returns to the main menu.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_MainMenu_CampaignSelection : SyderRetroLogicState {
		
		//==================================================
		//         DELEGATES
		//==================================================
		public delegate bool quitDelegate();
		/// <summary>
		/// When several handlers are attached, the last handler's return value decides.
		/// </summary>
		public event quitDelegate OnQuit;
			
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_MainMenu_CampaignSelection(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			SyderRetroAudio.Self.PlayMusic("Finally On Earth FINAL 4");
		}
		
		//==================================================
		//         GOTONEWGAME...
		//==================================================
		public void GoToNewGame(){
			// Level selection gets this state as its back target.
			Change(new SyderRetroLogicState_LevelSelection(_parentGamelogic));
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// A true result cancels the back: there is no state change and OnBack is not raised.
			if(OnQuit != null && OnQuit()){
				return;
			}
			Change(new SyderRetroLogicState_MainMenu(_parentGamelogic));
			base.Back();
		}
	}
}
