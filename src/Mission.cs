/*
 * Declares the mission fields and their types and settings. MissionsManager reads every mission
 * once, on first use of its instance, from Missions.txt in Application.dataPath, keeping file
 * order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public enum MissionType
{
	Dressage,
	ShowJumping,
	CrossCountry,
	Race,
	Training,
};

public enum MissionSetting
{
	EUR = 0,
	USA,
	
	/// <summary>
	/// Marks the count of settings, 2, after EUR and USA.
	/// </summary>
	SETTINGMAX,
};

public class Mission
{
	public string CONSTANT;
	public string LocalstringCst;
	public int Chapter;
	public MissionType MissionType;
	public MissionSetting Setting;
	public int Difficulty;
	public bool HiddenObjective;
	public string SceneName;
}

/// <summary>
/// The missions of Missions.txt, one a line: CONSTANT, LocalstringCst, Chapter, MissionType,
/// Setting, Difficulty, HiddenObjective (1 or 0), SceneName, separated by tabs; # starts a comment.
/// </summary>
public class MissionsManager
{
	public static readonly MissionsManager instance = new MissionsManager();
	
	public List<Mission> Missions = new List<Mission>();
	
	MissionsManager()
	{
		foreach(string line in File.ReadAllLines(Application.dataPath + "/Missions.txt"))
		{
			// Only lines that begin with # are skipped, so every other line needs at least eight
			// tab-separated columns.
			if(line.StartsWith("#"))
				continue;
			string[] c = line.Split('\t');
			Mission mission = new Mission();
			mission.CONSTANT = c[0];
			mission.LocalstringCst = c[1];
			mission.Chapter = int.Parse(c[2]);
			// Enum.Parse takes the member name as written, such as Race or ShowJumping, or its
			// number.
			mission.MissionType = (MissionType)System.Enum.Parse(typeof(MissionType), c[3]);
			mission.Setting = (MissionSetting)System.Enum.Parse(typeof(MissionSetting), c[4]);
			mission.Difficulty = int.Parse(c[5]);
			// Only the text 1 gives true; any other value gives false.
			mission.HiddenObjective = c[6] == "1";
			mission.SceneName = c[7];
			Missions.Add(mission);
		}
	}
}
