/*
 * Runs the player's ship each frame and handles its destruction. Assigning player triggers the
 * SetUpPlayer hook. Update turns a full BombCharge into an extra bomb, up to the configured cap.
 * DestroyShip either ends the game at once or spends a life, depending on the difficulty's
 * RespawnMode.
 */
using UnityEngine;

namespace SyderRetro{
	public class PlayerLogicShip : GenericLogicShip {
	
		//==================================================
		//         PLAYER
		//==================================================
		protected Player _player;
		/// <summary>
		/// The setter calls SetUpPlayer, so subclasses can react to a new player. The base hook
		/// does nothing.
		/// </summary>
		public Player player{
			get{return _player;}
			set{
				_player = value;
				SetUpPlayer();
			}
		}
		public virtual void SetUpPlayer(){}
		
		//==================================================
		//         BOMBS
		//==================================================
		protected AttributeLogic _bombCharge;
		protected AttributeLogic _bombNumber;
		//Update per frame
		override public void Update(){
			// In GODMODE the base ship update is skipped, but bomb charging below still runs.
			if(!SyderRetroGame.GODMODE){
				base.Update();
			}
			// The attributes are looked up lazily on the first frame that finds them null, so bomb
			// handling starts on the next frame.
			if(_bombCharge != null){
				// The charge resets to its minimum even when the bomb cap is already reached, so
				// that charge is lost. For example, at the cap of 3 bombs a full charge resets and
				// the count stays 3.
				if(_bombCharge.floatValue >= _bombCharge.def.maxFloatValue ){
					_bombCharge.floatValue = _bombCharge.def.minFloatValue;
					if(_bombNumber.floatValue < SyderRetroDef.Self.Config.BombMaxNumber){
						_bombNumber.floatValue ++;
						if(shipDef.BombChargeAnimation != null){
							ShipGfxScript.CreateFromDef(view,shipDef.BombChargeAnimation);
						}
						((PlayerViewShip)view).BombUp();
					}
				}
			}else{
				_bombCharge = attributes.GetAttribute("BombCharge");
				_bombNumber = attributes.GetAttribute("BombNumber");
			}
		}
		
		//==================================================
		//         DESTROY
		//==================================================
		override public void DestroyShip(){
		
			// With RespawnMode 0, the first destruction ends the game without touching LifeNumber.
			if(SyderRetroOptions.currentDifficulty.RespawnMode == 0){
				Release();
				SyderRetroGame.current.logic.LoseDo();
				DispatchOnDestroy();
				return;
			}
		
			AttributeLogic life = attributes.GetAttribute("LifeNumber");
			// For example, LifeNumber 2 becomes 1, which is still at least 1, so the ship respawns
			// shielded. LifeNumber 1 becomes 0 and the game is lost.
			life.SubFloat(1.0f);
			
			if(life.floatValue >= 1 ){
				DispatchOnDestroy();
				// A new Shield_Health shield is attached on each surviving destruction.
				ShieldLogic_Base shield = new ShieldLogic_Base("Shield_Health");
				shield.AddToShip(this); 
			}else{
				// Release runs before LoseDo, and DispatchOnDestroy runs last on both losing
				// paths.
				Release();
				SyderRetroGame.current.logic.LoseDo();
				DispatchOnDestroy();
			}
		}
		
		
		//==================================================
		//         RELEASE
		//==================================================
		public void Release(){
			DestroyAllComponents();
		}
	}
}
