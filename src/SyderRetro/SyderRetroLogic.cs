using UnityEngine;
using z4g0Lib.States;

namespace SyderRetro
{
	/// <summary>
	/// The game flow: the logic states, the player and the input manager (a touch one on iOS and
	/// Android). It starts in the pre-loader state and tells the view of every change.
	/// </summary>
	public class SyderRetroLogic
	{
		public delegate void ChangeStateEvent();
		public event ChangeStateEvent OnChangeState;

		public SyderRetroGame game;
		public StateManager StateManager = new StateManager();
		public Player player;
		public SyderRetroMetrics metrics = new SyderRetroMetrics();
		public ISyderInputManager input;

		public SyderRetroLogic( SyderRetroGame game ) {
			this.game = game;
			if( Application.platform == RuntimePlatform.IPhonePlayer )
				input = new SyderInputManager_IPHONE();
			else if( Application.platform == RuntimePlatform.Android )
				input = new SyderInputManager_MOBILE();
			else
				input = new SyderInputManager_PC();
			AchievementsManager.Self.StartGlobal();
			StateManager.Change( new SyderRetroLogicState_PreLoader( this ) );
		}

		public void DispatchChangeState() {
			if( OnChangeState != null )
				OnChangeState();
		}

		public void Update() {
			StateManager.Update();
		}

		public void Destroy() {
			if( StateManager.Current != null )
				StateManager.Current.Destroy();
		}

		/// <summary>
		/// A run from the first level of the current level folder.
		/// </summary>
		public void NewGame() {
			string folder = SyderRetroDef.Self.GetLevelFolder();
			System.Collections.Generic.List<string> levels = SyderRetroDef.Self.GetLevelNamesOfFolder( folder );
			if( levels.Count == 0 )
				throw new System.InvalidOperationException( "No level in the level folder " + folder );
			SyderRetroLogicState_Game.LEVELNAME = levels[0];
			NewGameSelectingLevelFromLEVELNAME();
		}

		/// <summary>
		/// A run from the level named by SyderRetroLogicState_Game.LEVELNAME: the score starts from
		/// zero and the level's intro comes first.
		/// </summary>
		public void NewGameSelectingLevelFromLEVELNAME() {
			SyderRetroStats.Self.NewMatch();
			((SyderRetroLogicState)StateManager.Current).Change( new SyderRetroLogicState_LevelIntro( this ) );
		}

		/// <summary>
		/// The level is lost: the logic goes to the lose outro.
		/// </summary>
		public void LoseDo() {
			((SyderRetroLogicState)StateManager.Current).Change( new SyderRetroLogicState_LevelOutro_Lose( this ) );
		}
	}

	/// <summary>
	/// Records the game's events in the log.
	/// </summary>
	public class SyderRetroMetrics
	{
		protected void Record( string message ) {
			EvilLogger.log( "METRICS " + message );
		}

		public void InitGame( string levelName, string shipId ) { Record( "InitGame level=" + levelName + " ship=" + shipId ); }
		public void GameOver( string shipId ) { Record( "GameOver ship=" + shipId ); }
		public void PlayerWinsLevel( string shipId ) { Record( "PlayerWinsLevel ship=" + shipId ); }
		public void PlayerDefeatLevel( string shipId ) { Record( "PlayerDefeatLevel ship=" + shipId ); }
		public void LevelPlayTime( string levelName, float time ) { Record( "LevelPlayTime level=" + levelName + " time=" + time ); }
		public void EndGame() { Record( "EndGame" ); }
		public void Credits() { Record( "Credits" ); }
	}
}
