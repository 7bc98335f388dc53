// The host's part, not the engine: builds the scenes with their inspector values (blank
// placeholder textures and clips), runs the frames and reads typed commands.
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Starts the scene named by the first argument, or Lang_Select, then runs one typed command
	/// per line until input ends or the game calls Application.Quit.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Lang_Select");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(string scene)
	{
		// Must be set before the first use of LocalizationManager.instance or
		// MissionsManager.instance, whose constructors read their files from this folder.
		Application.dataPath = AppContext.BaseDirectory + "Data";
		Screen.width = 1024;
		Screen.height = 768;
		Application.LoadLevel(scene);
		Settle();
	}

	/// <summary>
	/// Every command except scene and unknown ones runs exactly one frame. Click and key set flags
	/// that last only that frame, move leaves the mouse where later frames still see it, and wait
	/// advances time by its seconds.
	/// </summary>
	public static void Run(string command)
	{
		// click and move need two numbers after them; wait and scene need one word.
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float deltaTime = 0;
		switch(w.Length > 0 ? w[0] : "")
		{
			case "click": Input.mouseDown = true; goto case "move";
			case "move": Input.mousePosition = new Vector2(float.Parse(w[1]), float.Parse(w[2])); break;
			case "key": Input.anyKeyDown = true; break;
			case "wait": deltaTime = float.Parse(w[1]); break;
			// No extra frame is run, because Settle already shows the new scene's first frame.
			case "scene": Application.LoadLevel(w[1]); Settle(); return;
			default: Console.WriteLine("click X Y, move X Y, key, wait SECONDS, scene NAME"); return;
		}
		Frame(deltaTime);
		// Cleared so that one click or key counts in one frame only; Settle then loads anything
		// the frame asked for.
		Input.mouseDown = Input.anyKeyDown = false;
		Settle();
	}

	// Loads what Application.LoadLevel asked for and shows the new scene's first frame.
	static void Settle()
	{
		// Loops so that a scene which asks for another while starting is loaded in the same call.
		// For example, Scene_Loading's Start loads Loading.nextScene.
		while(Application.levelToLoad != null)
		{
			string name = Application.levelToLoad;
			// Cleared before building, so a request made during Awake, Start or the first frame is
			// taken up by the next pass.
			Application.levelToLoad = null;
			GameObject.all.Clear();
			if(scenes.TryGetValue(name, out Action build))
				build();
			else
				Console.WriteLine(name + " is not built here: it loads empty");
			// Every object gets Awake before any gets Start. The array copies let handlers add
			// objects, and an object added during Awake still gets Start.
			foreach(string message in new[] { "Awake", "Start" })
				foreach(GameObject go in GameObject.all.ToArray())
					go.SendMessage(message);
			Frame(0);
		}
	}

	static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		// Time.time only grows and is never reset between scenes or test runs; pages measure their
		// timings from their own open time.
		Time.time += deltaTime;
		Console.WriteLine("-- frame at " + Time.time + " s");
		// Hidden objects get neither message. The second list is taken after all Updates, so an
		// object hidden in Update draws no GUI that frame.
		foreach(GameObject go in GameObject.all.FindAll(go => go.active))
			go.SendMessage("Update");
		foreach(GameObject go in GameObject.all.FindAll(go => go.active))
		{
			// Reset for each object, so one object's ScaleAroundPivot or caught tooltip doesn't
			// carry into the next object's OnGUI.
			GUI.scale = new Vector2(1, 1);
			GUI.pivot = Vector2.zero;
			GUI.tooltip = "";
			go.SendMessage("OnGUI");
		}
	}

	/// <summary>
	/// These textures hold only a name, which the stub prints when an image is drawn.
	/// </summary>
	static Texture Tex(string name) => new Texture { name = name };
	static Texture[] Texs(params string[] names) => Array.ConvertAll(names, Tex);

	/// <summary>
	/// Builds each scene by name with the objects and inspector fields its scripts read; a name
	/// missing here loads an empty scene.
	/// </summary>
	static Dictionary<string, Action> scenes = new()
	{
		["Lang_Select"] = () =>
		{
			Lang_Select s = new GameObject("LangSelect").AddComponent<Lang_Select>();
			s.FR = Tex("flag_fr"); s.FRRect = new Rect(40, 200, 100, 70);
			s.US = Tex("flag_us"); s.USRect = new Rect(155, 200, 100, 70);
			s.SP = Tex("flag_es"); s.SPRect = new Rect(270, 200, 100, 70);
			s.DE = Tex("flag_de"); s.DERect = new Rect(385, 200, 100, 70);
			s.IT = Tex("flag_it"); s.ITRect = new Rect(500, 200, 100, 70);
		},
		["Scene_Loading"] = () => new GameObject("Loading").AddComponent<Loading>(),
		["DemoSplash"] = () =>
		{
			foreach(string lang in "FR EN ES DE IT".Split(' '))
				new GameObject(lang);
			new GameObject("DemoSplash").AddComponent<DemoSplash>();
		},
		["ExportSplatmap"] = () =>
		{
			Texture2D splat = new Texture2D { name = "splat" };
			// The test compares the pixels read here from splat.png with those in the splatmap.png
			// that ExportSplatmap writes.
			splat.LoadImage(File.ReadAllBytes(Application.dataPath + "/splat.png"));
			new GameObject("Terrain").AddComponent<ExportSplatmap>().splat = splat;
		},
		["Scene_MainMenu"] = MainMenu,
	};

	/// <summary>
	/// The Animation is what prints "play animation" with the page's display name when a page
	/// opens.
	/// </summary>
	static GameObject Display(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Animation>();
		return go;
	}

	static T Page<T>(GameObject menu) where T : PageInterface, new()
	{
		T page = menu.AddComponent<T>();
		page.newIcon = Tex("new");
		return page;
	}

	static void MainMenu()
	{
		// One back button rect, x 824 to 1004 and y 700 to 748, is shared by every page.
		Rect back = new Rect(824, 700, 180, 48);
		// Every page, MainScript and Tutorial live on this one object, so a page finds its target
		// with GetComponent and MainScript finds the AudioSource. The Renderer is the one
		// UVAnimation scrolls by 0.1 along x per second.
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		menu.AddComponent<Renderer>();
		menu.AddComponent<UVAnimation>().speed = new Vector2(0.1f, 0);

		GUIPageHarasScreen haras = Page<GUIPageHarasScreen>(menu);
		// With timings of 0.2 and 0.4 s, a click made 0.3 s after opening can only reach the
		// challenge button.
		haras.challengeRect = new Rect(312, 300, 400, 60); haras.challengeTiming = 0.2f;
		haras.nurterRect = new Rect(312, 400, 400, 60); haras.nurterTiming = 0.4f;

		GUIPageChoixEpreuve e = Page<GUIPageChoixEpreuve>(menu);
		e.DisplayObject = Display("DisplayChallenges");
		e.backRect = back; e.backTiming = 0.2f;
		e.filterMin = MissionType.Dressage; e.filterMax = MissionType.Race;
		e.missionBtnRect = new Rect(512, 150, 240, 50); e.missionBtnYOffset = 70;
		e.missionBtnTiming = 0.3f; e.missionBtnTimingOffset = 0.1f;
		e.buttonsBGs = new Rect(507, 145, 250, 60); e.buttonBGs = Texs("button_bg_left", "button_bg_right");
		e.medalRect = new Rect(752, 150, 50, 50); e.medalsImages = Texs("medal_none", "medal_bronze", "medal_silver", "medal_gold");
		e.difficultyRect = new Rect(802, 150, 50, 50); e.difficultyImages = Texs("level_easy", "level_medium", "level_hard");
		e.pageNameEUR = "GUI_NEXTCHALLENGE_SETTING_EUR"; e.pageNameUSA = "GUI_NEXTCHALLENGE_SETTING_USA";
		e.difficultyCarac = HorseCarac.Obedience;

		GUIPageChoixSetting s = Page<GUIPageChoixSetting>(menu);
		s.DisplayObject = Display("DisplayRegions");
		s.pageEpreuve = e;
		s.backRect = back; s.backTiming = 0.2f;
		s.EURRect = new Rect(112, 340, 360, 80); s.EURTiming = 0.2f;
		s.USARect = new Rect(552, 340, 360, 80); s.USATiming = 0.3f;
		s.newUSA = true;

		GUIPageChoixNurter n = Page<GUIPageChoixNurter>(menu);
		n.DisplayObject = Display("DisplayGrooming");
		n.backRect = back; n.backTiming = 0.2f;
		n.CleanRect = new Rect(112, 340, 360, 80); n.CleanTiming = 0.2f;
		n.FoamRect = new Rect(552, 340, 360, 80); n.FoamTiming = 0.3f;

		MainScript main = menu.AddComponent<MainScript>();
		// MainScript opens this page in its Start, which Settle sends.
		main.currentPage = haras;
		main.backSound = new AudioClip { name = "back" };
		main.validSound = new AudioClip { name = "valid" };
		Tutorial tuto = menu.AddComponent<Tutorial>();
		tuto.textRect = new Rect(262, 460, 500, 80);
		tuto.buttonRect = new Rect(462, 550, 100, 40);
	}
}
