using UnityEngine;
using z4g0Lib.States;

namespace SyderRetro
{
	/// <summary>
	/// Follows the logic: for each logic state SyderRetroLogicState_X it shows the view state
	/// SyderRetroViewState_X, which gets that logic state as its logic.
	/// </summary>
	public class SyderRetroView
	{
		public SyderRetroGame game;
		public StateManager StateManager = new StateManager();

		public SyderRetroView( SyderRetroGame game ) {
			this.game = game;
			game.logic.OnChangeState += hChangeState;
			game.logic.input.OnChangeGraphicsStyle += hGraphicsStyleSwitch;
			hChangeState();
		}

		protected void hChangeState() {
			SyderRetroLogicState logicState = (SyderRetroLogicState)game.logic.StateManager.Current;
			string suffix = logicState.GetType().Name.Substring( "SyderRetroLogicState".Length );
			System.Type viewType = GetType().Assembly.GetType( "SyderRetro.SyderRetroViewState" + suffix );
			SyderRetroViewState viewState = (SyderRetroViewState)System.Activator.CreateInstance( viewType, this );
			viewState.SetLogic( logicState );
			StateManager.Change( viewState );
		}

		public void Update() {
			StateManager.Update();
		}

		public void Destroy() {
			game.logic.OnChangeState -= hChangeState;
			if( StateManager.Current != null )
				StateManager.Current.Destroy();
		}

		public void hGraphicsStyleSwitch() {
			CameraManager.Self.ChooseNext();
		}

		/// <summary>
		/// Removes the animated sprites left in the scene.
		/// </summary>
		public void DestroyAllSprite() {
			foreach( Object sprite in Object.FindObjectsOfType( typeof(SpritedScript) ) )
				Object.Destroy( ((SpritedScript)sprite).gameObject );
		}
	}
}
