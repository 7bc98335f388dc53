/*
 * Startup screen of flag buttons that stores the chosen language in a static field that survives
 * scene changes. Once a language is set, it loads the main menu through the loading scene.
 */
using UnityEngine;

public class Lang_Select : MonoBehaviour {
	public enum Languages
	{
		FR = 0,
		EN,
		ES,
		DE,
		IT,
		
		/// <summary>
		/// Never chosen by a button; it marks that no language has been picked yet.
		/// </summary>
		LANGMAX,
	};
	public static Languages selectedLanguage = Languages.LANGMAX;

	
	public Texture FR;
	public Rect FRRect;
	
	public Texture US;
	public Rect USRect;
	
	public Texture SP;
	public Rect SPRect;
	
	public Texture IT;
	public Rect ITRect;
	
	public Texture DE;
	public Rect DERect;

	void OnGUI()
	{
		// Rects are authored for 640x480; e.g. at 1280x960 everything is drawn twice as large.
		Vector2 scale = new Vector2(Screen.width/640.0f,Screen.height/480.0f);
		GUIUtility.ScaleAroundPivot(scale,Vector2.zero);

		if(GUI.Button(FRRect,FR))
		{
			selectedLanguage = Languages.FR;
		}
		if(GUI.Button(USRect,US))
		{
			// The US flag selects EN and the SP flag selects ES.
			selectedLanguage = Languages.EN;
		}
		if(GUI.Button(SPRect,SP))
		{
			selectedLanguage = Languages.ES;
		}
		if(GUI.Button(ITRect,IT))
		{
			selectedLanguage = Languages.IT;
		}
		if(GUI.Button(DERect,DE))
		{
			selectedLanguage = Languages.DE;
		}
	}
	void Update ()
	{
		if(selectedLanguage != Languages.LANGMAX)
		{
			// Waits until no other level is loading before starting the switch.
			if(!Application.isLoadingLevel)
			{
				Loading.nextScene = "Scene_MainMenu";

				Application.LoadLevel("Scene_Loading");
			}
			
		}
	}
}
