/*
 * Draws a settings screen with immediate-mode GUI buttons for sound, three sensitivity levels,
 * accelerometer calibration and returning to the main menu. Start reads the screen size and saved
 * choices from PlayerPrefs. OnGUI redraws the buttons each GUI event, and the setters update
 * fields, save prefs and click only when sound is on.
 */
using UnityEngine;

public class SettingsGUI : MonoBehaviour 
{

	public Texture2D SettingsBackground;
	public GUIStyle OnActiveButton, OnButton, OffActiveButton, OffButton, LowActiveButton, LowButton, MediumActiveButton, MediumButton, HighActiveButton, HighButton, CalibrateButton, BackButton;

	private bool sound, sensLow, sensMed, sensHigh;
	private float screenX, screenY;
	public AudioSource click, backclick;
	
	// Use this for initialization
	void Start() 
	{
		screenX = Screen.width;
		screenY = Screen.height;
		// Missing keys default to sound on and medium sensitivity.
		sound = PlayerPrefs.GetInt("Sound", 1) == 1;
		ShowSensitivity(PlayerPrefs.GetInt("Sensitivity", 1));
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
	
	void OnGUI() 
	{
		GUI.DrawTexture(new Rect(0, 0, screenX, screenY), SettingsBackground);
		if(Button(0.3f, 0.15f, sound ? OnActiveButton : OnButton))
			SetSound(true);
		if(Button(0.525f, 0.15f, sound ? OffButton : OffActiveButton))
			SetSound(false);
		if(Button(0.3f, 0.4f, sensLow ? LowActiveButton : LowButton))
			SetSensitivity(0);
		if(Button(0.525f, 0.4f, sensMed ? MediumActiveButton : MediumButton))
			SetSensitivity(1);
		if(Button(0.75f, 0.4f, sensHigh ? HighActiveButton : HighButton))
			SetSensitivity(2);
		// Saves the current accelerometer reading as three separate floats.
		if(Button(0.3f, 0.65f, CalibrateButton))
		{
			// For the game's controls.
			PlayerPrefs.SetFloat("CalibrateX", Input.acceleration.x);
			PlayerPrefs.SetFloat("CalibrateY", Input.acceleration.y);
			PlayerPrefs.SetFloat("CalibrateZ", Input.acceleration.z);
			Click();
		}
		if(Button(0.05f, 0.8f, BackButton))
		{
			if(sound)
				backclick.Play();
			Application.LoadLevel("MainMenu");
		}
	}
	
	// x and y are fractions of the screen.
	bool Button(float x, float y, GUIStyle style) 
	{
		// At 1000x600, x 0.3 and y 0.15 give a 200x90 button at (300, 90).
		return GUI.Button(new Rect(screenX * x, screenY * y, screenX * 0.2f, screenY * 0.15f), "", style);
	}
	
	void SetSound(bool on) 
	{
		sound = on;
		PlayerPrefs.SetInt("Sound", on ? 1 : 0);
		// Sound is already updated here, so turning it off plays no click.
		Click();
	}
	
	// 0 is low, 1 medium and 2 high.
	void ShowSensitivity(int level) 
	{
		// A level outside 0 to 2 leaves no sensitivity button active.
		sensLow = level == 0;
		sensMed = level == 1;
		sensHigh = level == 2;
	}
	
	void SetSensitivity(int level) 
	{
		ShowSensitivity(level);
		PlayerPrefs.SetInt("Sensitivity", level);
		Click();
	}
	
	void Click() 
	{
		if(sound)
			click.Play();
	}
}
