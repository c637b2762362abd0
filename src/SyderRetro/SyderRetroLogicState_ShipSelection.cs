using UnityEngine;
using z4g0Lib.Geom;

namespace SyderRetro{
	/// <summary>
	/// The ship selection state. Initialize ensures a player exists, releases any previous ship's
	/// components, zeroes the player's global Points and starts the menu music. ChangePlayerShip
	/// swaps in a new ship loaded from a file. StartGame starts the game using LEVELNAME if it is
	/// set, or a plain new game if not.
	/// </summary>
	public class SyderRetroLogicState_ShipSelection : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_ShipSelection(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			if(_parentGamelogic.player == null){
				_parentGamelogic.player = new Player();
			}
			// This check follows the creation of a player above, so it guards the case where
			// player still reads null.
			if(_parentGamelogic.player == null){
				Trace.LogError("Go back to PlayerCreation: Non player selected");
				Change(new SyderRetroLogicState_PlayerCreation(_parentGamelogic));
				return;
			}
			
			if(_parentGamelogic.player.ship != null){
				// Release only destroys the ship's components; the reference in player.ship is
				// kept.
				_parentGamelogic.player.ship.Release();
			}
			
			// Base initialization runs after the old ship is released.
			base.Initialize();

			// Resets the score kept in the player's global attributes each time ship selection is
			// entered.
			SyderRetroGame.current.logic.player.globalAttributes.GetAttribute("Points").floatValue = 0.0f;
			
			SyderRetroAudio.Self.PlayMusic("dron_space3");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		
		//==================================================
		//         CHANGEPLAYERSHIP
		//==================================================
		public void ChangePlayerShip(string shipName){
			if(_parentGamelogic.player.ship != null){
				// The old ship is stopped and cleared before the new one is created, so two ships
				// never coexist.
				ApplicationManager.Stop(_parentGamelogic.player.ship);
				_parentGamelogic.player.ship = null;
			}
			// The created ship is cast to PlayerLogicShip, so the file must describe a player
			// ship.
			_parentGamelogic.player.ship = (PlayerLogicShip) GenericLogicShip.CreateFromFile<PlayerLogicShip>(shipName);
		}
		//==================================================
		//         STARTGAME
		//==================================================
		public void StartGame(){
			// An empty LEVELNAME falls back to NewGame and logs an error.
			if(SyderRetroLogicState_Game.LEVELNAME != string.Empty){
				_parentGamelogic.NewGameSelectingLevelFromLEVELNAME();
			}else{
				Trace.LogError("Level name not initialized");
				_parentGamelogic.NewGame();
			}
		}
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// This override only forwards to the base, so back input just raises OnBack.
			base.Back();
		}
		//==================================================
		//         BACKTOLEVELSELECTION
		//==================================================
		public void BackToLevelSelection(){
			// Level selection gets this state as its back target.
			Change(new SyderRetroLogicState_LevelSelection(_parentGamelogic));
		}
	}
}
