using UnityEngine;

public class SettingsGUI : MonoBehaviour 
{

	public Texture2D SettingsBackground;
	/// <summary>
	/// Unity shows public fields in the Inspector; each option pairs an active style with a normal
	/// style.
	/// </summary>
	public GUIStyle OnActiveButton, OnButton, OffActiveButton, OffButton, LowActiveButton, LowButton, MediumActiveButton, MediumButton, HighActiveButton, HighButton, CalibrateButton, BackButton;

	private bool sound, sensLow, sensMed, sensHigh;
	private float screenX, screenY;
	/// <summary>
	/// These sources are assigned in the Inspector, not created in code.
	/// </summary>
	public AudioSource click, backclick;
	
	// Use this for initialization
	void Start() 
	{
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
	
	void OnGUI() 
	{
	}
}
