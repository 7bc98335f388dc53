/*
 * Plays scripted input through Host against the example scenes, then checks the printed screen,
 * the static game state and the written files. A Run with a null scene goes on from the last one,
 * keeping its objects, time, open page and profile. Menu resets the language to English and the
 * profile before loading the main menu. Expected coordinates follow the rects set in Host and the
 * stub's way of printing controls.
 */
using BigGustave;
using UnityEngine;
using Xunit;

// Drives the example's scenes; the game's state is static, so the tests run one after another.
public class GameTests
{
	// Starts the scene (null: goes on), runs the commands and returns the screen printed.
	static string Run(string scene, params string[] commands)
	{
		StringWriter screen = new StringWriter();
		// Each Run gets a fresh writer, so the string it returns holds only the output of its own
		// commands.
		Console.SetOut(screen);
		if(scene != null)
			Host.Start(scene);
		foreach(string command in commands)
			Host.Run(command);
		return screen.ToString();
	}

	// The stud-farm page in English, with a new profile.
	static string Menu(params string[] commands)
	{
		Lang_Select.selectedLanguage = Lang_Select.Languages.EN;
		ProfilesManager.instance.currentProfile = new Profile();
		return Run("Scene_MainMenu", commands);
	}

	[Fact]
	public void LanguageFlagSetsLanguageAndLoadsMenu()
	{
		Lang_Select.selectedLanguage = Lang_Select.Languages.LANGMAX;
		// Flag_es prints at 432, 320, 160, 112, which is its rect 270, 200, 100, 70 times 1.6. At
		// that scale x 236 falls between the French flag at 64 to 224 and the US flag at 248 to
		// 408, so no flag is hit. The click at 500, 400 lands on the Spanish flag.
		Run("Lang_Select", "click 236 350", "wait 0");
		Assert.Equal(Lang_Select.Languages.LANGMAX, Lang_Select.selectedLanguage);

		string screen = Run(null, "click 500 400", "wait 0");
		Assert.Equal(Lang_Select.Languages.ES, Lang_Select.selectedLanguage);
		Assert.Contains("Button flag_es (432, 320, 160, 112)\n", screen);
		Assert.Contains("LoadLevel Scene_MainMenu\n", screen);
	}

	[Fact]
	public void DemoEndShowsChosenLanguageAndOpensUrlOnKeyAfterMinWait()
	{
		Lang_Select.selectedLanguage = Lang_Select.Languages.DE;
		// The first key comes 4 s after the splash's first frame and the second 6 s after, and
		// only the second may open the URL.
		string screen = Run("DemoSplash", "wait 4", "key");
		Assert.Contains("hide FR", screen);
		Assert.DoesNotContain("hide DE", screen);
		Assert.DoesNotContain("OpenURL", screen);

		screen = Run(null, "wait 2", "key");
		// The expected URL is the first line of demoUrl.txt in the data folder, followed by Quit
		// as the last line printed.
		Assert.EndsWith("OpenURL " + File.ReadAllLines(Application.dataPath + "/demoUrl.txt")[0] + "\nQuit\n", screen);
	}

	[Fact]
	public void SplatmapExportWritesTheImportedPixels()
	{
		// Deleted first so that the comparison reads a file written by this run.
		File.Delete("splatmap.png");
		Run("ExportSplatmap");
		Png imported = Png.Open(File.ReadAllBytes(Application.dataPath + "/splat.png"));
		Png written = Png.Open(File.ReadAllBytes("splatmap.png"));
		Assert.Equal((imported.Width, imported.Height), (written.Width, written.Height));
		for(int x = 0; x < imported.Width; x++)
			for(int y = 0; y < imported.Height; y++)
				Assert.Equal(imported.GetPixel(x, y), written.GetPixel(x, y));
	}

	[Fact]
	public void MenuPagesOpenOnTimeAndBackReturnsToStudFarm()
	{
		// Right after opening, 0 s has passed, which is under the grooming button's 0.4 s, so the
		// click finds nothing. After wait 0.5, the click at 500, 430 lands inside 312 to 712 by
		// 400 to 460.
		Assert.DoesNotContain("Grooming", Menu("click 500 430"));
		string screen = Run(null, "wait 0.5", "click 500 430", "wait 0.5", "click 900 720");
		// Follows MainScript's order: the new page's PageOpen moves and animates its display, then
		// the valid sound plays.
		Assert.Contains("DisplayGrooming at (512, 384, 0)\nplay animation DisplayGrooming\nplay sound valid\n", screen);
		Assert.Contains("DisplayGrooming at (0, 2000, 0)\nplay sound back\n", screen);
		// A key with no entry comes back as itself.
		Assert.Equal("NO_SUCH_KEY", LocalizationManager.instance.GetString("NO_SUCH_KEY"));
		Assert.IsType<GUIPageHarasScreen>(GameObject.Find("Menu").GetComponent<MainScript>().currentPage);
	}

	[Theory]
	[InlineData(Lang_Select.Languages.EN, "click 300 370", "Jumping, Paris", "Kentucky")]
	[InlineData(Lang_Select.Languages.FR, "click 700 370", "Course, Kentucky", "Paris")]
	public void RegionOpensChallengesOfItsSettingInTheLanguage(Lang_Select.Languages language, string click, string shown, string hidden)
	{
		Lang_Select.selectedLanguage = language;
		// The click at 500, 330 hits the challenge button at 312 to 712 by 300 to 360. The click
		// at 300, 370 falls in EURRect, 112 to 472 by 340 to 420, and 700, 370 falls in USARect,
		// 552 to 912.
		string screen = Run("Scene_MainMenu", "wait 0.5", "click 500 330", "wait 1", click, "wait 1");
		// The bottom-right new icon on USARect sits at 552 + (360 − 32) = 880 and 340 + (80 − 32)
		// = 388, drawn right after the right-aligned button.
		Assert.Contains("MiddleRight\nTexture new (880, 388", screen);
		Assert.Contains(shown, screen);
		Assert.DoesNotContain(hidden, screen);
		Assert.DoesNotContain("Ranch", screen);
	}

	[Fact]
	public void ChallengeListShowsMedalsDifficultyTooltipsAndLoadsMissionWithHiddenObjectives()
	{
		Menu("wait 0.5", "click 500 330", "wait 1");
		Profile profile = ProfilesManager.instance.GetCurrentProfile();
		// Set after the list page is open; pages read results every frame, so the next frames show
		// these medals.
		profile.missionResults["DRESSAGE_VIENNE"] = new Profile.MissionInfo { medal = Profile.EnumMedal.BRONZE };
		profile.missionResults["JUMP_PARIS"] = new Profile.MissionInfo { medal = Profile.EnumMedal.GOLD };
		string screen = Run(null, "click 300 370", "wait 1", "move 830 170", "move 600 170");
		// A centred new icon on the 50-pixel medal rect at 222, 150 sits at 222 + (50 − 32) / 2 =
		// 231 and 150 + 9 = 159.
		Assert.Contains("Label medal_bronze (222, 150, 50, 50)\nTexture new (231, 159, 32, 32)\nLabel level_easy", screen);
		Assert.Contains("Label medal_gold (752, 150, 50, 50)\nLabel level_medium", screen);
		Assert.DoesNotContain("Cross", screen);
		Assert.DoesNotContain("Clear round", screen);
		// Hovering 830, 170 inside the difficulty rect at 802, 150, 50, 50 puts the 240 by 90
		// tooltip box under it, at y 150 + 50 = 200, from its left edge.
		Assert.Contains("Box \"Medium\" (802, 200, 240, 90)\n", screen);
		Assert.Contains("Box \"600/400/200 €\" (512, 200, 240, 90)\nTexture medal_gold (512, 200, 30, 30)\n" +
			"Texture medal_silver (512, 230, 30, 30)\nTexture medal_bronze (512, 260, 30, 30)\n", screen);

		screen = Run(null, "click 600 170", "wait 0");
		Assert.Equal("JUMP_PARIS", profile.currentMission.CONSTANT);
		Assert.Equal("JUMP_PARIS_CLEAR", Assert.Single(profile.currentHiddenMissions).CONSTANT);
		Assert.Contains("LoadLevel Scene_Jump_Paris\n", screen);
	}

	[Fact]
	public void DifficultyComparesHorseLevelWithMission()
	{
		Assert.Equal(0, Profile.GetDifficulty(3, 2));
		Assert.Equal(1, Profile.GetDifficulty(2, 2));
		Assert.Equal(2, Profile.GetDifficulty(1, 2));
	}

	[Fact]
	public void GroomingCleanLoadsAndFoamLoadsAfterWashingTutorialOnce()
	{
		Assert.Contains("LoadLevel Scene_Nurtering\n", Menu("wait 0.5", "click 500 430", "wait 0.5", "click 300 370", "wait 0"));
		// Clean loads the grooming scene directly, with no tutorial.
		Assert.Equal(Nurtering.Mode.Clean, GUIPageChoixNurter.mode);

		string[] foam = { "wait 0.5", "click 500 430", "wait 0.5", "click 700 370", "wait 0" };
		string screen = Menu(foam);
		Assert.Equal(Nurtering.Mode.Foam, GUIPageChoixNurter.mode);
		Assert.Contains("Texture new (880, 388", screen);
		// The first Foam shows the washing tutorial and loads nothing. The click at 500, 560 lands
		// in the tutorial button, 462 to 562 by 550 to 590.
		Assert.Contains("Box \"Soap it.\"", screen);
		Assert.DoesNotContain("LoadLevel Scene_Loading", screen);
		Assert.Contains("LoadLevel Scene_Nurtering\n", Run(null, "click 500 560", "wait 0"));

		// Run is used instead of Menu to keep the profile whose tutorial is now passed. Foam
		// therefore loads at once, and the test expects no new icon on it.
		screen = Run("Scene_MainMenu", foam);
		Assert.DoesNotContain("Texture new (880, 388", screen);
		Assert.DoesNotContain("Box", screen);
		Assert.Contains("LoadLevel Scene_Nurtering\n", screen);
	}
}
