/*
 * The game-over state. It adds the match stats into the global stats and saves them before
 * reporting the game-over metric for the player's ship.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_GameOver : SyderRetroLogicState {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_GameOver(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			// The dump must come before the save so that the saved stats include this match.
			SyderRetroStats.Self.DumpMatchStatsToGlobalStatsAdding();
			SyderRetroStats.Self.SaveGlobalStats();
			// Requires player.ship to still be set.
			SyderRetroGame.current.logic.metrics.GameOver(SyderRetroGame.current.logic.player.ship.Def.ID);
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
	}
}
