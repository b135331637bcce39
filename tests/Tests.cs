/*
 * Tests drive the settings screen and the Game Center calls through Player's helpers, then check
 * what the stubs print to the console. The assembly attribute turns off parallel runs because
 * Console output, PlayerPrefs, Application.platform and Input.acceleration are static and shared
 * by every test. xUnit builds a new Tests object for each test, so the constructor resets that
 * state and gives each test its own StringWriter.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests : Player {
	private StringWriter output = new StringWriter();

	/// <summary>
	/// Sound and Sensitivity go back to 1 before each test, since PlayerPrefs still holds the
	/// values written by earlier tests in the same process.
	/// </summary>
	public Tests() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Sensitivity", 1);
		Console.SetOut(output);
	}

	/// <summary>
	/// Clearing first leaves only the lines printed by this one frame in the returned string.
	/// </summary>
	private string Tap(SettingsGUI settings, string tap) {
		output.GetStringBuilder().Clear();
		Frame(settings, tap);
		return output.ToString();
	}

	[Fact]
	public void SoundOffIsSavedAndSilentAndOnClicks() {
		SettingsGUI settings = OpenSettings();
		Assert.DoesNotContain("Play", Tap(settings, "300,72"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// A null tap makes a Repaint frame, in which no Button returns true, so this frame only
		// shows which styles are drawn.
		Assert.Contains("OffActiveButton", Tap(settings, null));
		Assert.Contains("Play click", Tap(settings, "192,72"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void SensitivityHasOneActiveAndIsSaved() {
		SettingsGUI settings = OpenSettings();
		Tap(settings, "408,152");
		Assert.Equal(2, PlayerPrefs.GetInt("Sensitivity"));
		string frame = Tap(settings, null);
		Assert.Contains("HighActiveButton", frame);
		Assert.Contains("Button MediumButton", frame);
	}

	[Fact]
	public void CalibrateSavesTheTilt() {
		Input.acceleration = new Vector3 { x = 0.25f, y = -0.5f, z = -0.75f };
		Tap(OpenSettings(), "192,232");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("CalibrateX"));
		Assert.Equal(-0.5f, PlayerPrefs.GetFloat("CalibrateY"));
		Assert.Equal(-0.75f, PlayerPrefs.GetFloat("CalibrateZ"));
	}

	[Fact]
	public void BackClicksAndLoadsTheMenu() {
		Assert.Contains("Play backclick\nLoadLevel MainMenu", Tap(OpenSettings(), "72,280"));
	}

	[Fact]
	public void ScreenOpenedAfreshShowsWhatWasSaved() {
		SettingsGUI settings = OpenSettings();
		Tap(settings, "300,72");
		Tap(settings, "192,152");
		output.GetStringBuilder().Clear();
		OpenSettings();
		// In .NET a dot does not match a newline, so (.|\n)* lets the match run across separate
		// console lines.
		Assert.Matches("OffActiveButton(.|\n)*LowActiveButton", output.ToString());
	}

	[Fact]
	public void TapBesideEveryButtonChangesNothing() {
		SettingsGUI settings = OpenSettings();
		// Button prints its line whether or not it is hit, so equal output means the tap at 470,10
		// set nothing off.
		Assert.Equal(Tap(settings, null), Tap(settings, "470,10"));
	}

	[Fact]
	public void OffTheIPhoneNothingReachesGameCenter() {
		Application.platform = RuntimePlatform.OSXEditor;
		LaunchLeaderboard("highscores", () => Assert.Fail("closed"));
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void ScoreReachesGameCenterAndItsHandlerOnce() {
		ReportScoreToGameCenter(1200, "highscores", "G:1");
		Assert.Equal("Game Center: ReportScore highscores 1200 G:1\nGC C# OnGCScoreReportedEventHandler\n", output.ToString());
	}

	[Fact]
	public void AchievementReachesGameCenterAndItsHandlerOnce() {
		SubmitAchievementToGameCenter("first_flight", 50, "G:1");
		Assert.Equal("Game Center: SubmitAchievement first_flight 50 G:1\nGC C# OnGCAchievementSubmittedEventHandler\n", output.ToString());
	}

	[Fact]
	public void LeaderboardCallbackRunsOnceWhenItCloses() {
		int closed = 0;
		LaunchLeaderboard("highscores", () => closed++);
		// The count is read right after the call, so this relies on the close answer coming back
		// before LaunchLeaderboard returns.
		Assert.Equal(1, closed);
	}

	[Fact]
	public void NullViewCallbackIsWarnedAbout() {
		LaunchAchievements(null);
		Assert.Contains("OnAchievementViewFinished is null, continuing ...", output.ToString());
	}

	[Fact]
	public void ResetReachesGameCenter() {
		ResetAchievements();
		Assert.Contains("Game Center: ResetAchievements", output.ToString());
	}

	[Fact]
	public void SignInReachesAListeningSubclass() {
		Listen();
		GameCenter.SignIn("G:1", "Pilot");
		Assert.Equal("Signed in: Pilot\n", output.ToString());
	}
}
