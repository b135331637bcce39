/*
 * Wraps native Game Center calls for scores, achievements and their views, and only calls into
 * native code when running as an iPhone player, so on other platforms the requests do nothing.
 * Each public request first assigns a one-shot handler to a static event. The private Trigger
 * methods raise those events, and each handler logs and then sets its event to null, so only one
 * result is delivered per request. The view launches also store the caller's callback in a static
 * field, which the close handler invokes. All state is static, so a second request before the
 * first result replaces the pending handler and callback.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class GCManager {
	
	/// <summary>
	/// "__Internal" binds these functions to code linked statically into the iOS player binary.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _gc_ReportScore(string leaderboardID, long score, string playerID);
	
	[DllImport("__Internal")]
	private static extern void _gc_SubmitAchievement(string achievementID, int percentCompleted, string playerID);
	
	[DllImport("__Internal")]
	private static extern void _gc_LaunchLeaderboard(string leaderboardID);
	
	[DllImport("__Internal")]
	private static extern void _gc_LaunchAchievements();
	
	[DllImport("__Internal")]
	private static extern void _gc_ResetAchievements();
	
	protected delegate void GCLocalPlayerChangedEventHandler(int status, GCPlayerInfo pi);
	protected delegate void GCScoreReportedEventHandler(int ResultCode, long score, string leaderboardID, string playerID);
	protected delegate void GCAchievementSubmittedEventHandler(int ResultCode, int percentCompleted, string achievementID, string playerID);
	public delegate void GCViewFinished();
	
	/// <summary>
	/// These hold the callbacks passed in from the launch calls until the close notification
	/// arrives, and each new launch overwrites the previous one.
	/// </summary>
	private static GCViewFinished s_OnLeaderboardViewFinished;
	private static GCViewFinished s_OnAchievementViewFinished;
	
	protected static event GCLocalPlayerChangedEventHandler OnGCLocalPlayerChanged;
	protected static event GCScoreReportedEventHandler OnGCScoreReported;
	protected static event GCAchievementSubmittedEventHandler OnGCAchievementSubmitted;
	protected static event GCViewFinished OnGCLeaderboardViewFinished;
	protected static event GCViewFinished OnGCAchievementViewFinished;
	
	protected struct GCPlayerInfo {
		public string playerID;
		public string playerAlias;
		
		public GCPlayerInfo(string id, string alias) {
			this.playerID = id;
			this.playerAlias = alias;
		}
	}
	
	/// <summary>
	/// The null check avoids a NullReferenceException when nothing is subscribed, and every Trigger
	/// method follows this pattern.
	/// </summary>
	private static void TriggerLocalPlayerAuthenticationChanged(int status, string  playerID, string playerAlias) {
		if(OnGCLocalPlayerChanged != null) {
			OnGCLocalPlayerChanged(status, new GCPlayerInfo(playerID, playerAlias));
		}
	}
	
	private static void TriggerScoreReported(int ResultCode, long score, string leaderboardID, string playerID) {
		if(OnGCScoreReported != null) {
			OnGCScoreReported(ResultCode, score, leaderboardID, playerID);
		}
	}
	
	private static void TriggerAchievementSubmitted(int ResultCode, int percentCompleted, string achievementID, string playerID) {
		if(OnGCAchievementSubmitted != null) {
			OnGCAchievementSubmitted(ResultCode, percentCompleted, achievementID, playerID);
		}
	}
	
	private static void TriggerLeaderboardViewFinished() {
		if(OnGCLeaderboardViewFinished != null) {
			OnGCLeaderboardViewFinished();
		}
	}
	
	private static void TriggerAchievementViewFinished() {
		if(OnGCAchievementViewFinished != null) {
			OnGCAchievementViewFinished();
		}
	}
	
	private static void OnGCScoreReportedEventHandler(int ResultCode, long score, string leaderboardID, string playerID) {
		Debug.Log("GC C# OnGCScoreReportedEventHandler");
		// Setting the event to null makes the handler one-shot, so a later trigger with no new
		// report raises nothing.
		OnGCScoreReported = null;
	}
	
	public static void ReportScoreToGameCenter(long score, string leaderboardID, string playerID){
		// Plain assignment rather than += keeps at most one handler pending. It runs before the
		// platform check, so the handler is installed even when no native call follows.
		OnGCScoreReported = OnGCScoreReportedEventHandler;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			_gc_ReportScore(leaderboardID, score, playerID);
	}
	
	private static void OnGCAchievementSubmittedEventHandler(int ResultCode, int percentCompleted, string achievementID, string playerID) {
		Debug.Log("GC C# OnGCAchievementSubmittedEventHandler");
		OnGCAchievementSubmitted = null;
	}
	
	public static void SubmitAchievementToGameCenter(string achievementID, int percentCompleted, string playerID) {
		OnGCAchievementSubmitted = OnGCAchievementSubmittedEventHandler;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			_gc_SubmitAchievement(achievementID, percentCompleted, playerID);
	}
	
	public static void LaunchLeaderboard(string leaderboardID, GCViewFinished OnViewFinished) {
		s_OnLeaderboardViewFinished = OnViewFinished;
		// This routes the close notification through OnGCLeaderboardClosed, which then calls the
		// stored callback.
		OnGCLeaderboardViewFinished = OnGCLeaderboardClosed;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			_gc_LaunchLeaderboard(leaderboardID);
	}
	
	private static void OnGCLeaderboardClosed() {
		Debug.Log("GC C# LaunchLeaderboard");
		// A null callback is accepted and only produces a warning.
		if(s_OnLeaderboardViewFinished != null)
			s_OnLeaderboardViewFinished();
		else
			Debug.LogWarning("OnLeaderboardViewFinished is null, continuing ...");
		
		// Clearing the event stops a repeated close notification from invoking the callback again,
		// while s_OnLeaderboardViewFinished stays set until the next launch.
		OnGCLeaderboardViewFinished = null;
	}
	
	public static void LaunchAchievements(GCViewFinished OnViewFinished) {
		s_OnAchievementViewFinished = OnViewFinished;
		OnGCAchievementViewFinished = OnGCAchievementClosed;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			_gc_LaunchAchievements();
	}
	
	private static void OnGCAchievementClosed() {
		Debug.Log("GC C# LaunchAchievements");
		if(s_OnAchievementViewFinished != null)
			s_OnAchievementViewFinished();
		else
			Debug.LogWarning("OnAchievementViewFinished is null, continuing ...");
		
		// As with the leaderboard, only the event is cleared and the stored callback is kept.
		OnGCAchievementViewFinished = null;
	}
	
	/// <summary>
	/// No handler is installed here, so no result of the reset comes back through these events.
	/// </summary>
	public static void ResetAchievements() {
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			_gc_ResetAchievements();
	}
}
