// Plays the Unity player's part: opens the settings screen, taps it ("x,y" arguments), then
// calls Game Center.
using System;
using System.Globalization;
using UnityEngine;

public class Player : GCManager {

	// Opens the settings screen with what the Inspector assigns: Start, then one frame.
	public static SettingsGUI OpenSettings() {
		SettingsGUI settings = new SettingsGUI();
		foreach(var field in typeof(SettingsGUI).GetFields()) {
			if(field.FieldType == typeof(GUIStyle))
				field.SetValue(settings, new GUIStyle { name = field.Name });
			else if(field.FieldType == typeof(AudioSource))
				field.SetValue(settings, new AudioSource { name = field.Name });
		}
		settings.SettingsBackground = new Texture2D { name = "SettingsBackground" };
		settings.SendMessage("Start");
		Frame(settings, null);
		return settings;
	}

	// One OnGUI frame, with a tap at "x,y" or none.
	public static void Frame(SettingsGUI settings, string tap) {
		Event.current = new Event { type = tap == null ? EventType.Repaint : EventType.MouseUp };
		if(tap != null) {
			float[] xy = Array.ConvertAll(tap.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
			Event.current.mousePosition = new Vector2 { x = xy[0], y = xy[1] };
		}
		settings.SendMessage("OnGUI");
	}

	public static void Listen() {
		OnGCLocalPlayerChanged += (status, player) => Debug.Log("Signed in: " + player.playerAlias);
	}

	static void Main(string[] taps) {
		Input.acceleration = new Vector3 { x = 0.1f, y = -0.2f, z = -0.97f };
		SettingsGUI settings = OpenSettings();
		foreach(string tap in taps)
			Frame(settings, tap);
		Frame(settings, null);
		OpenSettings();

		Listen();
		GameCenter.SignIn("G:1001", "Pilot");
		ReportScoreToGameCenter(1200, "highscores", "G:1001");
		SubmitAchievementToGameCenter("first_flight", 100, "G:1001");
		LaunchLeaderboard("highscores", () => Debug.Log("Leaderboard closed"));
		LaunchAchievements(null);
		ResetAchievements();
	}
}
