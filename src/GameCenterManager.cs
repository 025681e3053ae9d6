/*
 * Wraps Unity's Social API for Game Center. A lazily created singleton authenticates the local
 * user, caches the loaded achievement list and stores the player's leaderboard rank in static
 * fields. A successful authentication loads both the achievements and the scores. The cache then
 * lets ReportAchievementProgress skip achievements that are already complete. The UI calls and
 * progress reports do nothing unless the user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenterManager  {
	
	private IAchievement[] achievements = null;	
	
	public static bool loadedWarRank;
	public static int warRank;
	
	public static bool loadedProgressRank;
	public static int progressRank;
	
	//////////////////////////////////
	///         SINGLETON          //
	//////////////////////////////////
	private static GameCenterManager myInstance = null;
	public static GameCenterManager instance {
        get {
				// Created on first access and then reused by every caller.
				if(myInstance == null)
            		myInstance = new GameCenterManager();
				
                return myInstance;
        }
    }

	//////////////////////////////////
	///      PUBLIC FUNCTIONS      ///
	//////////////////////////////////
	public void initialize(){
		// Skips authentication when the user is already signed in; ProcessAuthentication runs when
		// the platform answers.
		if(!IsUserAuthenticated()){
			Social.localUser.Authenticate(ProcessAuthentication);
		}
	}
	
	public bool IsUserAuthenticated(){
		if(Social.localUser.authenticated){
			return true;
		}
		return false;
	}
	
	public void ShowAchievements(){
		if(IsUserAuthenticated()){
			Social.ShowAchievementsUI();
		}
	}
	
	public void ShowLeaderboards(){
		if(IsUserAuthenticated()){
			Social.ShowLeaderboardUI();
		}
	}	
	
	public void ReportWarScore(long score){
	}
	
	public void ReportProgressScore(long score)
	{
		//Do nothing
	}

	public bool ReportAchievementProgress(string achievementId, float progressCompleted){
		if(IsUserAuthenticated()){			
			
			// An already completed achievement returns true without reporting. Before the cache
			// loads, every achievement counts as incomplete.
			if(!IsAchievementComplete(achievementId))
			{			
				bool success = false; 
				Social.ReportProgress(achievementId, progressCompleted, (bool result) => {
					if(result){
						success = true;
						// Reloading after a successful report refreshes the completion flags used
						// by the check above.
						LoadAchievements();
					}
					else {
						success = false;
					}
				});
				
				return success;
			}
			else 
			{
				return true; // ALREADY DONE THIS ONE
			}
		}
		// An unauthenticated user gets false.
		return false;
	}
	
	public void ResetAchievements(){		
		GameCenterPlatform.ResetAllAchievements(ResetAchievementsHandler);
	}
	
	//////////////////////////////////
	///      PRIVATE FUNCTIONS     ///
	//////////////////////////////////
	
	private void LoadAchievements(){		
		Social.LoadAchievements(ProcessLoadedAchievements);
	}

	private void ProcessAuthentication (bool success) {
		if (success) {
			LoadAchievements();
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
			System.Action<IScore[]> storeWarRank = delegate(IScore[] score) {
				// Only the first returned score is read, and loadedWarRank stays false when none
				// come back.
				if(score.Length > 0)
				{
					loadedWarRank = true;
					warRank = score[0].rank;
				}
			};
			Social.LoadScores("StarPigs_WarRating", storeWarRank);			
		}
	} 
	private void ProcessLoadedAchievements (IAchievement[] achievements) {
		if(this.achievements != null) {
			this.achievements = null;
		}
		this.achievements = achievements;
	}
	
	/// <summary>
	/// An unknown id, or an empty cache, returns false.
	/// </summary>
	private bool IsAchievementComplete(string achievementId){		
		if(achievements != null)					  
		{
			foreach(IAchievement a in achievements){
				if(a.id == achievementId){
					return a.completed;
				}
			}	
		}
		return false;
	}
	
	private IAchievement GetAchievement(string achievementId){		
		if(achievements != null)					  
		{
			foreach(IAchievement a in achievements){
				if(a.id == achievementId){
					return a;
				}
			}
		}
		return null;
	}
	
	private void ResetAchievementsHandler(bool status){
		if(status){
			// After a successful reset, the cache is dropped and reloaded so that old completion
			// flags are not reused.
			if(achievements != null) {
				achievements = null;
			}			
			LoadAchievements();
		}
	}
}
