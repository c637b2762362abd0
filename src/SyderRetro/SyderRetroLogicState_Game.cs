/*
 * The in-level gameplay state. Initialize requires a selected ship, builds the level from the
 * static LEVELNAME, resets the per-level Points and LifeUpCharge stats and reports the game start.
 * Destroy disables the mobile controls and stops the level. Back is overridden empty, so the back
 * input does nothing during play.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_Game : SyderRetroLogicState{
		
		//==================================================
		//         LEVEL
		//==================================================
		protected LevelLogic _level;
		public LevelLogic level{
			get{return _level;}
		}
		
		/// <summary>
		/// Must be set before this state is entered; ShipSelection.StartGame checks it is not
		/// empty.
		/// </summary>
		public static string LEVELNAME = string.Empty;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_Game(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		public SyderRetroLogicState_Game():base(SyderRetroGame.current.logic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			// With no ship, base.Initialize is skipped and the game returns to ship selection.
			if(_parentGamelogic.player.ship == null){
				Trace.LogError("Go back to ShipSelection: Non ship selected");
				Change(new SyderRetroLogicState_ShipSelection(_parentGamelogic));
				return;
			}
			
			ChunkColliderScript.CurrentPlayerChunk = null;
			
			_level = LevelLogic.CreateFromXML(LEVELNAME);
			// Reset before play so that LevelOutro's read of Points covers this level only.
			SyderRetroStats.Self.GetLevelStat("Points").floatValue = 0;
			SyderRetroStats.Self.GetLevelStat("LifeUpCharge").floatValue = 0;
			
			
			// Reads the ship ID through the current game's logic, which must hold the same player
			// checked above.
			SyderRetroGame.current.logic.metrics.InitGame(LEVELNAME,SyderRetroGame.current.logic.player.ship.Def.ID);
			
			if(MobileControls.Self != null){
				MobileControls.Self.enableControls();
			}
			// Base initialization runs last, after the level exists.
			base.Initialize();
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		
		//==================================================
		//         DESTROY
		//==================================================
		override public void Destroy(){
			if(MobileControls.Self != null){
				MobileControls.Self.disableControls();
			}	
			// _level is null when Initialize bailed out for a missing ship.
			if(_level != null){
				ApplicationManager.Stop(_level);
			}
			base.Destroy();
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
		}
	}
}
