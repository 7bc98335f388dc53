using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The strings of Localization.txt: a key, then one column a language in Lang_Select.Languages
/// order, separated by tabs.
/// </summary>
public class LocalizationManager
{
	public static readonly LocalizationManager instance = new LocalizationManager();
	
	Dictionary<string, string[]> strings = new Dictionary<string, string[]>();
	
	LocalizationManager()
	{
		foreach(string line in File.ReadAllLines(Application.dataPath + "/Localization.txt"))
		{
			string[] columns = line.Split('\t');
			strings[columns[0]] = columns;
		}
	}
	
	/// <summary>
	/// The string of the chosen language; the key itself where there is none.
	/// </summary>
	public string GetString(string key)
	{
		string[] columns;
		int column = (int)Lang_Select.selectedLanguage + 1;
		if(strings.TryGetValue(key, out columns) && column < columns.Length && columns[column] != "")
			return columns[column];
		return key;
	}
}
