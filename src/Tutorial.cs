using UnityEngine;

/// <summary>
/// Shows a tutorial's text until its button is pressed, then marks it passed on the profile and
/// sends EndTutorial with its name; a tutorial already passed ends at once.
/// </summary>
public class Tutorial : MonoBehaviour
{
	public Rect textRect;
	public Rect buttonRect;
	
	string current;
	
	void ShowTuto(string tutoName)
	{
		if(ProfilesManager.instance.GetCurrentProfile().HasPassedTuto(tutoName))
			SendMessage("EndTutorial", tutoName);
		else
			current = tutoName;
	}
	void OnGUI()
	{
		if(current == null)
			return;
		GUI.Box(textRect, LocalizationManager.instance.GetString(current));
		if(GUI.Button(buttonRect, new GUIContent(LocalizationManager.instance.GetString("GUI_OK"))))
		{
			string tutoName = current;
			current = null;
			ProfilesManager.instance.GetCurrentProfile().passedTutos.Add(tutoName);
			SendMessage("EndTutorial", tutoName);
		}
	}
}
