/*
 * Keeps one player's progress in memory: chapter, horse characteristics, medals by mission
 * constant, passed tutorials and the mission being played. ProfilesManager holds the one current
 * profile, and the tests replace it to start fresh.
 */
using System.Collections.Generic;

public enum HorseCarac
{
	Speed,
	Stamina,
	Jumping,
	Obedience,
};

public class Profile
{
	public enum EnumMedal
	{
		NONE,
		BRONZE,
		SILVER,
		GOLD,
	};
	public class MissionInfo
	{
		public EnumMedal medal;
	}
	
	public int chapter = 1;
	/// <summary>
	/// Indexed by HorseCarac value, so the four entries match Speed, Stamina, Jumping and
	/// Obedience, each starting at level 1.
	/// </summary>
	public int[] caracs = new int[] {1, 1, 1, 1};
	public Dictionary<string, MissionInfo> missionResults = new Dictionary<string, MissionInfo>();
	public List<string> passedTutos = new List<string>();
	public Mission currentMission;
	public List<Mission> currentHiddenMissions;
	
	public int GetCurrentChapter()
	{
		return chapter;
	}
	public int GetFullCarac(HorseCarac carac)
	{
		return caracs[(int)carac];
	}
	/// <summary>
	/// The result of the mission, null when it was never played.
	/// </summary>
	public MissionInfo GetMissionResult(string missionCst)
	{
		MissionInfo info;
		// A missing key leaves info null, which is what is returned.
		missionResults.TryGetValue(missionCst, out info);
		return info;
	}
	/// <summary>
	/// 0 easy, 1 medium, 2 hard: the horse's level above, equal to or below the mission's difficulty.
	/// </summary>
	public static int GetDifficulty(int caracLevel, int missionDifficulty)
	{
		if(caracLevel > missionDifficulty)
			return 0;
		return caracLevel == missionDifficulty ? 1 : 2;
	}
	public void SetCurrentMissions(Mission mission, List<Mission> hiddenMissions)
	{
		currentMission = mission;
		// The hidden missions list is stored as given, not copied.
		currentHiddenMissions = hiddenMissions;
	}
	public bool HasPassedTuto(string tutoName)
	{
		return passedTutos.Contains(tutoName);
	}
}

public class ProfilesManager
{
	public static readonly ProfilesManager instance = new ProfilesManager();
	
	public Profile currentProfile = new Profile();
	
	public Profile GetCurrentProfile()
	{
		return currentProfile;
	}
}
