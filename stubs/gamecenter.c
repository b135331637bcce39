/* Stand-in for the Game Center plugin that the iPhone player links in as "__Internal": each
   call is handed on, with its IDs and values, to the C# side (stubs/GameCenter.cs). */
typedef void (*gc_call)(const char *call, const char *id, long long value, const char *playerID);

static gc_call handOn;

void _gc_SetCallback(gc_call callback) {
	handOn = callback;
}

void _gc_ReportScore(const char *leaderboardID, long long score, const char *playerID) {
	handOn("ReportScore", leaderboardID, score, playerID);
}

void _gc_SubmitAchievement(const char *achievementID, int percentCompleted, const char *playerID) {
	handOn("SubmitAchievement", achievementID, percentCompleted, playerID);
}

void _gc_LaunchLeaderboard(const char *leaderboardID) {
	handOn("LaunchLeaderboard", leaderboardID, 0, 0);
}

void _gc_LaunchAchievements(void) {
	handOn("LaunchAchievements", 0, 0, 0);
}

void _gc_ResetAchievements(void) {
	handOn("ResetAchievements", 0, 0, 0);
}
