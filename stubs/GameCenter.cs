// Stand-in for Apple's Game Center: writes each call that stubs/gamecenter.c hands on to the
// console and answers at once through GCManager's Trigger methods.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public static class GameCenter {
	private delegate void GCCall(string call, string id, long value, string playerID);

	// Kept alive for the plugin.
	private static GCCall s_OnCall = OnCall;

	[DllImport("__Internal")]
	private static extern void _gc_SetCallback(GCCall callback);

	[ModuleInitializer]
	internal static void Link() {
		NativeLibrary.SetDllImportResolver(typeof(GameCenter).Assembly, (name, assembly, path) =>
			name == "__Internal" ? NativeLibrary.Load("libgamecenter.so", assembly, path) : IntPtr.Zero);
		_gc_SetCallback(s_OnCall);
	}

	// The local player signs in on the phone.
	public static void SignIn(string playerID, string alias) {
		Answer("TriggerLocalPlayerAuthenticationChanged", 1, playerID, alias);
	}

	private static void OnCall(string call, string id, long value, string playerID) {
		Console.WriteLine($"Game Center: {call} {id} {value} {playerID}");
		if(call == "ReportScore")
			Answer("TriggerScoreReported", 0, value, id, playerID);
		else if(call == "SubmitAchievement")
			Answer("TriggerAchievementSubmitted", 0, (int)value, id, playerID);
		else if(call == "LaunchLeaderboard")
			Answer("TriggerLeaderboardViewFinished");
		else if(call == "LaunchAchievements")
			Answer("TriggerAchievementViewFinished");
	}

	private static void Answer(string trigger, params object[] args) {
		typeof(GCManager).GetMethod(trigger, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
	}
}
