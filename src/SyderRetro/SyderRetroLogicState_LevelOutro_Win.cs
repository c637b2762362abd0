/*
 * The won-level outro. It marks the level won before the shared outro processing, plays the
 * success sound and music and reports the win. On exit it saves the power-up state for the next
 * level and prepares the ship attributes.
 */
using UnityEngine;
using z4g0Lib.Geom;

namespace SyderRetro{
	public class SyderRetroLogicState_LevelOutro_Win: SyderRetroLogicState_LevelOutro {
		
		/// <summary>
		/// Static, read by Destroy as the key for the saved power-up state.
		/// </summary>
		public static string NEXTLEVELNAME = string.Empty;
		public static string NEXTSTATENAME = string.Empty;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LevelOutro_Win(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================	
		override public void Initialize(){
			// Must precede base.Initialize, because that runs ProcessBadges and checks such as
			// Badge_DodgyDancer need WIN.
			SyderRetroBadgeLogic.WIN = true;
			
			base.Initialize();
			SyderRetroAudio.Self.PlaySound("v_missionaccomplished");
			SyderRetroAudio.Self.PlayMusic("spinoff_long");
			
			SyderRetroGame.current.logic.metrics.PlayerWinsLevel(SyderRetroGame.current.logic.player.ship.Def.ID);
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
		override public void Destroy() {
			
			// Power-ups are saved before the attributes are set up for the next level.
			SyderRetroStats.Self.SavePowerUpState(NEXTLEVELNAME);
			SyderRetroStats.Self.SetUpPlayerShipAttributesForNextLevel();
			base.Destroy();
		}
	}
}
