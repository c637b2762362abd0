using UnityEngine;
using System;


namespace SyderRetro{
	/// <summary>
	/// Base for achievements that report to Game Center. An achievement already earned is never
	/// reported again.
	/// </summary>
	public class SyderRetroBadgeLogic_Achievement : SyderRetroBadgeLogic{
		
		public bool achievement;
		
		//Reports progress from the given variables. 
		//It returns true if this achievment has reached its limit
		public bool checkAndReportProgressive(string id, float actual, float limit){
			Debug.Log("Check: "+id);
			if(GameCenterManager.Self.achievementEarned(id)){return false;}
			float progress = actual/limit*100;
			Debug.Log("Progress "+id+": "+progress);
			
			GameCenterManager.Self.ReportAchievement(id, progress);
			if(actual >= limit){
				return true;
			}
			return false;
		}
		//Reports full progress once the limit is reached. 
		//It returns true if this achievment has reached its limit
		public bool checkAndReport(string id, float actual, float limit){
			if(GameCenterManager.Self.achievementEarned(id)){return false;}
			
			if(actual >= limit){
				GameCenterManager.Self.ReportAchievement(id);
				return true;
			}
			return false;
		}
	}
}
