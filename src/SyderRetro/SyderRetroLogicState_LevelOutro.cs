/*
 * The end-of-level state that the win and lose outros build on. Initialize snapshots the level and
 * match Points, processes badges, adds the level stats into the match stats, clears the event
 * manager and reports the level's play time. Update is overridden empty, so in outro states
 * neither back input nor delayed changes run.
 */
using UnityEngine;
using InfiniteBytes;
using z4g0Lib.Events;
using z4g0Lib.Geom;

namespace SyderRetro{
	public class SyderRetroLogicState_LevelOutro : SyderRetroLogicState {
		
		protected float ScoreToAdd;
		public float lastLevelPoints;
		public float lastGlobalPoints;
		
		public float currentAccuracyMul;
		public float currentPointByAccuracyMul;
		
		public float currentLevelTimeMul;
		public float currentPointByLevelTimeMul;
		
		public float currentUnscarredMul;
		public float currentPointByUnscarredMul;
			
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LevelOutro(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			
			// Both totals are read before ProcessBadges and the dump, so they hold the values from
			// before this level is added to the match.
			lastLevelPoints = SyderRetroStats.Self.GetLevelStat("Points").floatValue;
			lastGlobalPoints = SyderRetroStats.Self.GetMatchStat("Points").floatValue;
			
			SyderRetroStats.Self.ProcessBadges();
			// Runs after ProcessBadges, so the stats added to the match are those left after
			// badges run.
			SyderRetroStats.Self.DumpLevelStatsToMatchStatsAdding();
			
			
			EventManager ev = ApplicationManager.Services.Get<IEventManager>() as EventManager;
			// Clears the listeners collected during the level.
			ev.Clear();
			
			// Requires LevelLogic.current to still exist, with its timeline time.
			SyderRetroGame.current.logic.metrics.LevelPlayTime(SyderRetroLogicState_Game.LEVELNAME,LevelLogic.current.timeLine.time);
						
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
		}
	}
}
