/*
 * Shows a demo end screen that hides every language-named object except the chosen language's. It
 * reads a link from a text file next to the game data, then opens that link and quits on the first
 * key press once a minimum wait has passed.
 */
using UnityEngine;
using System.IO;

public class DemoSplash : MonoBehaviour {

	private float timeElapsed;
	/// <summary>
	/// Seconds the screen must stay up before a key press is accepted.
	/// </summary>
	public float minWait = 5;
	
	/// <summary>
	/// Set on the first accepted key press so the link is opened only once.
	/// </summary>
	private bool URLLaunched;
	private string URL = "http://focus.store.example/game-focus.html?affilie=demo";

	public static string GetDemoAffiliateURL()
	{
		// Only the first line of the file is used; it replaces the field's default in Start.
		string path = Application.dataPath+"/demoUrl.txt";

		StreamReader reader = File.OpenText(path);
		string str = reader.ReadLine();
		reader.Close();
		return str;
	}
	void Start()
	{
		Lang_Select.Languages langPref = Lang_Select.selectedLanguage;

		// The loop also covers LANGMAX, so when no language was picked, every language object is
		// hidden.
		foreach(Lang_Select.Languages lang in System.Enum.GetValues(typeof(Lang_Select.Languages)))
		{
			if(lang != langPref)
			{
				GameObject go = GameObject.Find(lang.ToString());
				if(go)
				{
					go.active = false;
				}
			}
		}
		URL = GetDemoAffiliateURL();
	}
	// Update is called once per frame
	void Update ()
	{
		timeElapsed += Time.deltaTime;

		if(timeElapsed > minWait && !URLLaunched)
		{
			if(Input.anyKeyDown)
			{
				URLLaunched = true;
				Application.OpenURL(URL);
				Application.Quit();
			}
		}
	}
}
