/*
 * Lists the missions the current profile may play as a two-column grid per setting, with medal,
 * difficulty and button for each. PageOpen builds the list: chapter reached, not hidden, type in
 * the filter range and setting matching. It also caches the profile's level in the chosen trait
 * and the tooltip strings. PageUpdateIdle draws the grid each GUI pass. A mission click stores it
 * with its scene's hidden missions on the profile and flags a load. Update then starts the loading
 * scene once no other level is loading.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIPageChoixEpreuve : PageInterface
{
	/// <summary>
	/// Inclusive bounds on MissionType; a mission is listed only if its type lies between them.
	/// </summary>
	public MissionType filterMin;
	public MissionType filterMax;

	/// <summary>
	/// SETTINGMAX means no setting filter; any other value keeps only missions of that setting.
	/// </summary>
	public MissionSetting filterSetting;

	public GameObject DisplayObject;
	
	public Rect backRect;
    public float backTiming;
	
	public Rect settingLabelRect;
	public float settingLabelTiming;
	public int settingXOffset;
	
	public Rect missionBtnRect;
	public int missionBtnYOffset;
	public float missionBtnTiming;
	public float missionBtnTimingOffset;

	public Rect medalRect;
	public Texture[] medalsImages;
	
	public Rect difficultyRect;
	public Texture[] difficultyImages;
	
	public Texture[] buttonBGs;
	public Rect buttonsBGs;

	public string pageNameEUR;
	public string pageNameUSA;	
	
	public HorseCarac difficultyCarac;
	
	List<Mission> availableMissions = new List<Mission>();
	
	int caracLevel;	

	/// <summary>
	/// Both arrays are indexed by the difficulty from Profile.GetDifficulty, so that value must be
	/// 0, 1 or 2.
	/// </summary>
	string[] difficultyTooltipsCst;
	string[] missionTooltipsCst;
	
	public override void PageOpen ()
	{
		base.PageOpen ();
		if(DisplayObject)
		{
			DisplayObject.transform.position = new Vector3 (512, 384, 0);
			DisplayObject.animation.Stop();
			DisplayObject.animation.Play();
			SendMessage("StartUVAnim");
		}

		int currentChapter = ProfilesManager.instance.GetCurrentProfile().GetCurrentChapter();																			 
		availableMissions.Clear();										 
		foreach(Mission mission in MissionsManager.instance.Missions)
		{					
			if(mission.Chapter <= currentChapter && !mission.HiddenObjective &&
			   mission.MissionType >= filterMin && mission.MissionType <= filterMax)
				if(filterSetting == MissionSetting.SETTINGMAX || filterSetting == mission.Setting)
					availableMissions.Add(mission);
		}				

		// Read once per opening; every difficulty icon in the grid is rated against this level.
		caracLevel = ProfilesManager.instance.GetCurrentProfile().GetFullCarac(difficultyCarac);

		difficultyTooltipsCst = new string[3] 
								{
									LocalizationManager.instance.GetString("GUI_LEVEL_EASY_TOOLTIP"),
									LocalizationManager.instance.GetString("GUI_LEVEL_MEDIUM_TOOLTIP"),
									LocalizationManager.instance.GetString("GUI_LEVEL_HARD_TOOLTIP"),
								};
		missionTooltipsCst = new string[3] 
								{
									LocalizationManager.instance.GetString("GUI_LEVEL_MONEY_EASY_TOOLTIP"),
									LocalizationManager.instance.GetString("GUII_LEVEL__MONEY_MEDIUM_TOOLTIP"),
									LocalizationManager.instance.GetString("GUII_LEVEL__MONEY_HARD_TOOLTIP"),
								};
	}
	public override void PageClose ()
	{
		base.PageClose ();
		if(DisplayObject)
		{
			DisplayObject.transform.position = new Vector3 (0,2000,0);
		}
	}
	/// <summary>
	/// Set by a mission click and cleared by Update once the load actually starts.
	/// </summary>
	bool loadLevel;
	string sceneName;
	public void Update()
	{
		if(loadLevel)
		{
			if(!Application.isLoadingLevel)
			{
				loadLevel = false;
				Loading.nextScene = sceneName;
				
				Application.LoadLevel("Scene_Loading");
			}
		}
	}
	
    public override PageInterface.PageResult PageUpdateIdle()
    {	
		if(DrawRightButton(backRect, LocalizationManager.instance.GetString("GUI_BACK"), backTiming))
        {

            this.m_PageTarget = this.GetComponent<GUIPageHarasScreen>();
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().backSound;
            return PageInterface.PageResult.OpenNew;
        }
		
		// One running count per setting.
		int[] settingsCount = new int[(int)MissionSetting.SETTINGMAX];
		
		// The array is sized SETTINGMAX, so every listed mission's Setting must be below
		// SETTINGMAX.
		Profile profile = ProfilesManager.instance.GetCurrentProfile();
		
		foreach(Mission mission in availableMissions)
		{
			// n is this mission's index among already drawn missions of the same setting, because
			// the count is raised only after drawing.
			int n = settingsCount[(int)mission.Setting];
			// Even n goes in the left column (-1), odd n in the right (0); rows advance
			// every two missions, e.g. n=3 is row 1, right column.
			int column = n%2 != 0?0:-1;		
			Rect r = new Rect(missionBtnRect);		
			r.y += (n/2) * missionBtnYOffset;
			r.x += (int)mission.Setting * settingXOffset;
			r.x += column * missionBtnRect.width;
			// Buttons appear in a stagger, e.g. n=2 starts two offsets after the first.
			float timing = missionBtnTiming + missionBtnTimingOffset * n;	
			
			Rect r0 = new Rect(buttonsBGs);
			r0.y += (n/2) * missionBtnYOffset;
			r0.x += (int)mission.Setting * settingXOffset;
			// Left-column pieces mirror the right column around missionBtnRect.x: a background 10
			// px inside and 100 wide spans x+10 to x+110 on the right and x-110 to x-10 on the
			// left.
			r0.x += column * 	(buttonsBGs.width + 2*(buttonsBGs.x-missionBtnRect.x));
			DrawTexture(r0, buttonBGs[n%2], timing);
			
			Rect r1 = new Rect(medalRect);
			r1.y += (n/2) * missionBtnYOffset;
			r1.x += (int)mission.Setting * settingXOffset;
			r1.x += column * 	(medalRect.width + 2*(medalRect.x-missionBtnRect.x));
			Profile.MissionInfo missionInfo = profile.GetMissionResult(mission.CONSTANT);
			int iMedal = 0;
			// Medals below BRONZE show image 0; BRONZE and up map to 1, 2, 3 in order.
			if(missionInfo != null)
				if(missionInfo.medal >= Profile.EnumMedal.BRONZE)
					iMedal = missionInfo.medal-Profile.EnumMedal.BRONZE + 1;
			
			DrawTexture(r1, medalsImages[iMedal],LocalizationManager.instance.GetString("GUII_LEVEL_MEDAL_TOOLTIP"), timing);
			
			// The new icon stays until the mission earns GOLD, so unplayed and partly completed
			// missions both show it.
			if(missionInfo == null)
				DrawNewIconCenter(r1,timing);
			else if(missionInfo.medal < Profile.EnumMedal.GOLD)
				DrawNewIconCenter(r1,timing);
			
			Rect r2 = new Rect(difficultyRect);
			r2.y += (n/2) * missionBtnYOffset;
			r2.x += (int)mission.Setting * settingXOffset;
			r2.x += column * 	(difficultyRect.width + 2*(difficultyRect.x-missionBtnRect.x));
			// Result indexes the three difficulty images and both tooltip arrays.
			int iDifficulty = Profile.GetDifficulty(caracLevel,mission.Difficulty);
			DrawTexture(r2, difficultyImages[iDifficulty],difficultyTooltipsCst[iDifficulty], timing);
			
			
			string missionName = LocalizationManager.instance.GetString(mission.LocalstringCst);		
			
			// Odd n uses the right-hand button style, matching the right column.
			if(n%2 != 0 ? DrawRightButton(r,new GUIContent(missionName,missionTooltipsCst[iDifficulty]), timing) : 
						DrawButton(r,new GUIContent(missionName,missionTooltipsCst[iDifficulty]),timing))
	        {
				// Affiche les mission masquées d'un niveau
				List<Mission> missions = new List<Mission>();
				foreach(Mission hiddenMission in MissionsManager.instance.Missions)
				{
					if(hiddenMission.HiddenObjective)
					{
						if(hiddenMission.SceneName == mission.SceneName)
						{
							missions.Add(hiddenMission);
						}
					}
				}
				
				// Store the missions before flagging the load; Update only switches scenes.
				ProfilesManager.instance.GetCurrentProfile().SetCurrentMissions(mission, missions);
				
				sceneName = mission.SceneName;
				loadLevel = true;
			}
			
			settingsCount[(int)mission.Setting]++;
			
		}
		
		// Any setting other than USA, including SETTINGMAX, shows the EUR title.
		string pageName =  filterSetting == MissionSetting.USA ? pageNameUSA : pageNameEUR;
		DrawPagename(pageName);
		
		DrawCustomTooltip();

        return PageInterface.PageResult.Idle;
    }

	/// <summary>
	/// Draws the tooltip of the hovered control, set by GUI during this pass.
	/// </summary>
	void DrawCustomTooltip()
	{
		if(GUI.tooltip != "")
		{
			Rect r = new Rect();

			string tooltip = GUI.tooltip;
			// The extracted text is what is compared with the mission tooltips; the full
			// GUI.tooltip is still what gets drawn.
			TooltipHelper.extract(ref tooltip, ref r);

			bool isMissionTooltip = false;
			for(int i=0; i<missionTooltipsCst.Length; ++i)
			{
				if(missionTooltipsCst[i] == tooltip)
				{
					isMissionTooltip = true;
					break;
				}
			}
			
			if(isMissionTooltip)
			{
				Rect tooltipRect = DrawTooltip(GUI.tooltip,TextAnchor.UpperCenter);
				
				// Three square medals stack down the tooltip box, e.g. height 90 gives side 30 and
				// tops at +0, +30 and +60, with images 3, 2, 1 from top to bottom.
				float side = tooltipRect.height/3;
				float startY = tooltipRect.y;
				float h = tooltipRect.height;
				tooltipRect.width = side;
				tooltipRect.height = side;
				for(int i=1; i<4; ++i)
				{
					tooltipRect.y = startY + (h-side) *(i-1)/2;
					DrawTexture(tooltipRect,medalsImages[4-i],0);
				}
			}
			else
			{
				DrawTooltip(GUI.tooltip);
			}
		}
	}
}
