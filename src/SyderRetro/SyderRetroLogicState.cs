/*
 * The base for all the game's screen states. It holds the parent game logic, takes from the
 * constructor or from the current game. Change switches states through StateManager, gives the new
 * state its back target from GetPreviousState, records the first state left to, and notifies the
 * game logic. Each Update ticks any pending delayed change and, on the Back button or Escape,
 * calls Back, but only when a previous state is set. The base Back just raises OnBack; subclasses
 * override it to change state first or to block it.
 */
using UnityEngine;
using z4g0Lib.States;


namespace SyderRetro{
	public class SyderRetroLogicState : State, ISyderRetroLogic{
		
		//==================================================
		//         DELEGATES
		//==================================================
		public delegate void SyderRetroLogicStateEvent();
		public event SyderRetroLogicStateEvent OnBack;
		
		//==================================================
		//          GAMELOGIC
		//==================================================
		protected SyderRetroLogic _parentGamelogic;
		
		//==================================================
		//          DELAYSTATECHANGER
		//==================================================
		protected DelayStateChanger _delayStateChanger;
		
		//==================================================
		//         CONTRUSCTOR
		//==================================================
		public SyderRetroLogicState(){
			// Requires SyderRetroGame.current to be set already.
			_parentGamelogic = SyderRetroGame.current.logic;
		}
		public SyderRetroLogicState(SyderRetroLogic parentGameLogic){
			_parentGamelogic = parentGameLogic;
		}
		
		//==================================================
		//         PARENTGAMELOGIC
		//==================================================
		public SyderRetroLogic parentGamelogic{
			get{return _parentGamelogic;}
		}
		
		//==================================================
		//          CHANGE
		//==================================================
		protected SyderRetroLogicState _previousState;
		protected SyderRetroLogicState _nextState;
		public SyderRetroLogicState Change(SyderRetroLogicState newState){
			// A back target is assigned only once, so a state that already has one keeps it.
			if(newState._previousState == null){
				newState._previousState = GetPreviousState();
			}
			// Only the first state changed to from here is recorded.
			if(_nextState == null){
				_nextState = newState;
			}
			StateManager.Change(newState);
			_parentGamelogic.DispatchChangeState();
			return newState;
		}
		public SyderRetroLogicState Change(System.Type stateClass){
			// StateManager creates the instance from the type. The cast throws if that type is not
			// a SyderRetroLogicState.
			SyderRetroLogicState newState = (SyderRetroLogicState) StateManager.Change(stateClass);
			if(newState._previousState == null){
				newState._previousState = GetPreviousState();
			}
			if(_nextState == null){
				_nextState = newState;
			}
			_parentGamelogic.DispatchChangeState();
			return newState;
		}
		/// <summary>
		/// The default makes the state being left the new state's back target. PlayerCreation
		/// overrides this to hand on its own back target instead.
		/// </summary>
		public virtual SyderRetroLogicState GetPreviousState(){
			return this;
		}
		
		//==================================================
		//         CHANGEDELAY
		//==================================================
		public void ChangeDelay(System.Type stateType, float delay){
			// Replaces any pending delayed change, so only the latest one fires.
			_delayStateChanger = new DelayStateChanger(this, stateType, delay);
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			
			base.Update();
			
			if(_delayStateChanger != null){
				_delayStateChanger.Update();
			}
			
			// States with no _previousState ignore back input completely.
			if(InputProfileManager.Self.getButtonDown("Back") || Input.GetKeyDown(KeyCode.Escape)){
				if(_previousState != null){
					Back();
				}
			}
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		public virtual void Back(){
			if(OnBack != null){
				OnBack();
			}
		}
		
		//==================================================
		//         DELAYSTATECHANGER
		//==================================================
		protected class DelayStateChanger{
			/// <summary>
			/// Counts a delay down in frame time, then constructs and switches to a state of the
			/// given type.
			/// </summary>
			protected SyderRetroLogicState _parent;
			protected System.Type _nextStateType;
			protected float _delay;
			
			public DelayStateChanger(SyderRetroLogicState parentState, System.Type nextStateType, float delay){
				_parent = parentState;
				_nextStateType = nextStateType;
				_delay = delay;
			}
			
			public void Update(){
				// Pausing freezes the countdown.
				if(SyderRetroGame.current.paused){return;}
				_delay -= Time.deltaTime;
				// For example, a delay of 2 at 60 fps fires after about 120 unpaused frames.
				if(_delay < 0){
					Destroy();
					// The target type must have a public constructor taking one SyderRetroLogic;
					// otherwise Activator throws.
					SyderRetroLogicState newState = (SyderRetroLogicState) System.Activator.CreateInstance(_nextStateType, new object[] { _parent.parentGamelogic });
					_parent.Change(newState);
				}
			}
			
			protected void Destroy(){
				
			}
		}
	}
}
