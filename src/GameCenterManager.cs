/*
 * Wraps Unity's Social API for achievements, leaderboards and scores behind one scene object
 * reached through Self. Start creates the cache of earned achievement ids and, if checkIOS allows,
 * authenticates and fills the cache through readAchievementsStatus. ReportAchievement also marks
 * ids earned once progress of 100 is reported successfully. Each public method that calls the
 * platform first checks checkIOS, and the Show methods authenticate first when the user is not
 * signed in. The cache only exists after Start, so achievementEarned must not run before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenterManager : MonoBehaviour
{
	protected static GameCenterManager _self;
	protected bool _achievementsEnabled;

	Dictionary<string,bool> activeAchievements;

	public static GameCenterManager Self
	{
		get
		{
			if(_self==null)
			{
				// Takes the first instance found in the scene; if none exists, _self stays null
				// and the search is repeated on the next access.
				_self=FindObjectOfType(typeof(GameCenterManager)) as GameCenterManager;
			}
			return _self;
		}
	}

	public bool achievementsEnabled								{	get	{	return _achievementsEnabled; }}
	
	void Start ()
	{
		activeAchievements=new Dictionary<string, bool>();
		// Always returns early, because checkIOS currently returns false.
		if(!checkIOS())
			return;
		UnityEngine.Social.localUser.Authenticate( (bool success) => {
			if(success)
			{
				Debug.Log("Auth ok: " + UnityEngine.Social.localUser.userName);
				readAchievementsStatus();
			}
			else GameCenterConnectionError("Can't connect with GameCenter");
		} );

	}
	
	public void readAchievementsStatus()
	{
		// The callback runs when the platform answers, and it only adds entries, so ids marked
		// earned earlier are never cleared.
		UnityEngine.Social.LoadAchievements( (UnityEngine.SocialPlatforms.IAchievement[] achievements)=>{
			// Achievements count as enabled only when the platform returns at least one.
			if(achievements != null && achievements.Length>0) 
			{
				_achievementsEnabled=true;
				foreach(UnityEngine.SocialPlatforms.IAchievement achievement in achievements)
				{
					Debug.Log ("Parsing Achievement"+achievement.id);
					// Only completed achievements are stored; incomplete ones stay absent and read
					// as not earned.
					if(achievement.completed)
						activeAchievements[achievement.id]=true; 
				}
			}
		});
	}

	public bool achievementEarned(string id)
	{
		// Unknown ids read as false.
		return activeAchievements.ContainsKey(id)?activeAchievements[id]:false;
	}

	public bool checkIOS()
	{
		return false;
	}


	public void ShowAchievements()
	{
		if(!checkIOS())
			return;

		if(UnityEngine.Social.localUser.authenticated) 
		{ 
			UnityEngine.Social.ShowAchievementsUI();
		} 
		else 
		{ 
			// After signing in, the achievement cache is reloaded before the UI opens; a failed
			// sign-in is only logged.
			UnityEngine.Social.localUser.Authenticate( (bool success) => {
				if(success)
				{
					readAchievementsStatus();
					UnityEngine.Social.ShowAchievementsUI();
				}
				else GameCenterConnectionError("Can't connect with GameCenter");
			} );
		}
	}
	
	public void ShowLeaderboard()
	{
		if(!checkIOS())
			return;

		if(UnityEngine.Social.localUser.authenticated) 
		{ 
				UnityEngine.Social.ShowLeaderboardUI();
		} 
		else 
		{ 
			UnityEngine.Social.localUser.Authenticate( (bool success) => {
				if(success)
				{
					readAchievementsStatus();
					UnityEngine.Social.ShowLeaderboardUI();
				}
				else GameCenterConnectionError("Can't connect with GameCenter");
			} );
		}
	}

	public void ReportAchievement(string id)
	{
		if(!checkIOS())
			return;
		// Reporting without a progress value means full completion, 100 percent.
		ReportAchievement(id,100);
	}

	public void ReportAchievement(string id, float progress)
	{
		if(!checkIOS())
			return;

		UnityEngine.SocialPlatforms.IAchievement _achievement=UnityEngine.Social.CreateAchievement();
		_achievement.id=id;
		// Progress is a percentage clamped to 0..100.
		_achievement.percentCompleted=Mathf.Clamp(progress,0,100);
		
		_achievement.ReportProgress( (bool success )=>{
			if(success)
			{
				// This reads the clamped value, so a report of 150 is stored as 100 and marks the
				// id earned.
				if(_achievement.percentCompleted>=100)
					activeAchievements[id]=true;
				Debug.Log ("Successfully reported progress");
			}
			else GameCenterConnectionError("Failed to report progress");
		});
	}
	
	public void ReportScore(string leaderboard, int score)
	{
		if(!checkIOS())
			return;
		UnityEngine.Social.ReportScore(score,leaderboard,(bool success)=>{
			if(success)
				Debug.Log ("score submitted");
			else 
				GameCenterConnectionError("Failed to report score");
		});
	}


	private void GameCenterConnectionError(string message)
	{
		Debug.Log (message);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Q))
		{	
			// Debug key that prints a global stat. It runs every frame the key is pressed.
			Debug.Log ("Kills: "+SyderRetro.SyderRetroStats.Self.GetGlobalStat("PlayerKills").floatValue);
		}
	}
}
