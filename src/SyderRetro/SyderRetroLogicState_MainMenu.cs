/*
 * The main menu state starts its music when initialized and leaves through Change, which records
 * this menu as the new screen's previous state, so player creation and credits accept Back input.
 */
using UnityEngine;

namespace SyderRetro{
	/// <summary>
	/// Main menu screen. Back does no navigation of its own; it only raises OnQuit.
	/// </summary>
	public class SyderRetroLogicState_MainMenu : SyderRetroLogicState {
		
		//==================================================
		//         DELEGATES
		//==================================================
		public delegate void MainMenuEvent();
		/// <summary>
		/// OnQuit is raised only from Back, which the base Update calls on Back or Escape once this
		/// menu has a recorded previous state.
		/// </summary>
		public event MainMenuEvent OnQuit;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_MainMenu(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			SyderRetroAudio.Self.PlayMusic("Finally On Earth FINAL 4");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			// Without base.Update, pending delayed changes and Back or Escape handling would stop
			// on this screen.
			base.Update();
		}
		
		//==================================================
		//         GOTO...
		//==================================================
		public void GoToPlayerCreation(){
			// Each call builds a new state with the same parent game logic; _nextState still keeps
			// only the first target.
			Change(new SyderRetroLogicState_PlayerCreation(_parentGamelogic));
		}
		public void GoToCredits(){
			Change(new SyderRetroLogicState_Credits(_parentGamelogic));
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// Back never raises OnBack here, only OnQuit.
			if(OnQuit != null){
				OnQuit();
			}
		}
	}
}
