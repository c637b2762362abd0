/*
 * The lost-level outro. It marks the level lost before the shared outro processing, plays the
 * failure sound and music and reports the defeat. On exit it prepares the ship attributes for the
 * next attempt.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_LevelOutro_Lose : SyderRetroLogicState_LevelOutro {
		
		private AttributeLogic _lifes;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LevelOutro_Lose(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================	
		override public void Initialize(){
			// Must precede base.Initialize, because that runs ProcessBadges and the badge checks
			// read WIN.
			SyderRetroBadgeLogic.WIN = false;
			
			base.Initialize();
			SyderRetroAudio.Self.PlaySound("v_missionfailed");
			SyderRetroAudio.Self.PlayMusic("spinoff_long");
			
			SyderRetroGame.current.logic.metrics.PlayerDefeatLevel(SyderRetroGame.current.logic.player.ship.Def.ID);
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			// The LevelOutro Update it calls is empty.
			base.Update();
		}
		
		//==================================================
		//         DESTROY
		//==================================================
		override public void Destroy() {
			
			// Attributes are set up before the ship's def components are rebuilt.
			SyderRetroStats.Self.SetUpPlayerShipAttributesForNextLevelOnLose();
			
			SyderRetroGame.current.logic.player.ship.SetupDefComponents();
			
			base.Destroy();
		}
	}
}
