/*
 * The leaderboard screen state. It holds a static slot for the last score submission response.
 * Back returns to the main menu.
 */
using UnityEngine;
using InfiniteBytes;

namespace SyderRetro{
	public class SyderRetroLogicState_LeaderBoard : SyderRetroLogicState {
		
		/// <summary>
		/// Static, so the value outlives any one leaderboard state instance.
		/// </summary>
		public static LeaderBoardResponse LastScoreSubmissionResponse;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LeaderBoard(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// The state change happens first, then base.Back raises OnBack.
			Change(new SyderRetroLogicState_MainMenu(_parentGamelogic));
			base.Back();
		}
	}
}
