// The start's scene builder: the engine host's part of loading a scene, done in code from the game's
// own classes (Unity's scene files are not written). Art, sounds and shaders are blank placeholders.
// Each button's onClick is joined to its script's handler, as a scene's inspector joins it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UIButton = UnityEngine.UI.Button;

public static class Scenes
{
	/// <summary>
	/// This order sets the scene indexes, with Apocalypse first at 2 to 13, then City and then
	/// Track. It also sets the order of the level panels, taken as panels[0] to [2] in Canvas.
	/// </summary>
	public static readonly Menus.WhichCourse[] Courses = { Menus.WhichCourse.Apocalypse, Menus.WhichCourse.City, Menus.WhichCourse.Track };
	/// <summary>
	/// These are appended after the courses as Extreme_01 to Extreme_03, at indexes 38 to 40. They
	/// also serve as ExtremeMenu's level names and picture sprite names.
	/// </summary>
	public static readonly string[] ExtremeLevels = { "Canyon", "Quarry", "Volcano" };
	/// <summary>
	/// One click clip is shared by every script's buttonSound. Canvas creates it before any Level
	/// call reads it.
	/// </summary>
	private static AudioClip button;

	/// <summary>Starts the program: a fresh engine, the kept Canvas and the menu scene (index 1).</summary>
	public static void Start()
	{
		// Every object and every saved pref goes, so each Start begins with nothing saved.
		Engine.Reset();
		// Index 0 is Start, which is never built, and index 1 is Menu.
		Engine.scenes = new List<string> { "Start", "Menu" };
		foreach (Menus.WhichCourse course in Courses)
			for (int i = 1; i <= 12; i++) Engine.scenes.Add(course + "_" + i.ToString("00"));
		for (int i = 1; i <= ExtremeLevels.Length; i++) Engine.scenes.Add("Extreme_" + i.ToString("00"));
		// This runs on every scene build. The Canvas is kept across loads and Find sees it while
		// it is active, so it is made only once.
		Engine.builder = level =>
		{
			if (!GameObject.Find("Canvas")) Canvas();
			Scene(level);
		};
		Engine.Boot(1);
	}

	/// <summary>
	/// Objects made during a build get Awake and OnEnable only after the builder returns, through
	/// Engine.Build, so every field set below is in place first. Objects made inactive get those
	/// calls later, when they are turned on.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	private static GameObject Btn(string name, GameObject parent, UnityAction onClick)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Image>();
		UIButton b = g.AddComponent<UIButton>();
		// Level passes null, so level buttons get no listener here.
		if (onClick != null) b.onClick.AddListener(onClick);
		return g;
	}

	private static Text Txt(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	private static GameObject Pic(string name, GameObject parent, string sprite, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.AddComponent<Image>().sprite = Art(sprite);
		return g;
	}

	/// <summary>
	/// Sounds, sprites and textures are empty objects that carry only a name. Textures also carry a
	/// size, 256 by 256 unless one is given.
	/// </summary>
	private static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	private static Sprite Art(string name) { return new Sprite { name = name }; }
	private static Texture Tex(string name, int width = 256, int height = 256) { return new Texture { name = name, width = width, height = height }; }

	/// <summary>A mud splat: a random sprite of three, fading over its last second of three.</summary>
	private static GameObject Splat(GameObject parent)
	{
		// The splat is created inactive, so it shows nothing until it is turned on.
		GameObject g = Obj("Splat", parent, false);
		g.AddComponent<Image>();
		MudObject mud = g.AddComponent<MudObject>();
		mud.textures = new[] { Art("mud 1"), Art("mud 2"), Art("mud 3") };
		mud.totalLifeTime = 3;
		mud.fadeOutTime = 1;
		return g;
	}

	/// <summary>A level button: children 0-2 the star icons, 3 the stars text, 4 the level number.</summary>
	private static LevelSelect Level(string name, GameObject parent, Menus.WhichCourse course, int level, int starsRequired)
	{
		GameObject g = Btn(name, parent, null);
		LevelSelect l = g.AddComponent<LevelSelect>();
		l.whichCourse = course;
		l.whichLevel = level;
		l.starsRequired = starsRequired;
		l.buttonSound = button;
		l.star1 = Pic("Star1", g, "star");
		l.star2 = Pic("Star2", g, "star");
		l.star3 = Pic("Star3", g, "star");
		Txt("Stars", g);
		Txt("Number", g);
		return l;
	}

	/// <summary>The Canvas with Menus and every panel, kept across scene loads; child order as the scripts rely on.</summary>
	private static void Canvas()
	{
		button = Clip("button");
		GameObject canvas = Obj("Canvas");
		// Kept objects survive Engine.Load, which kills every other root.
		Object.DontDestroyOnLoad(canvas);
		Menus menus = canvas.AddComponent<Menus>();
		menus.buttonSound = button;
		canvas.AddComponent<InitAdmob>();
		canvas.AddComponent<ShowAds>();

		// The order of these Obj calls fixes the Canvas child indexes: Title 0, HUD 1,
		// CourseSelect 2, LevelSelect 3, ExtremeMenu 4, SettingsMenu 5, Controls 6, LoseMenu 7,
		// WinMenu 8, Countdown 9, Pause 10, LoadingScreen 11, DarkenBG 12.
		GameObject title = menus.titleMenu = Obj("Title", canvas, false);
		MainMenu main = title.AddComponent<MainMenu>();
		main.buttonSound = button;
		main.quitBox = new GUIStyle();
		main.quitButton = new GUIStyle();
		// Each method group binds its handler to this MainMenu instance.
		Btn("Course", title, main.onCourseClick);
		Btn("Extreme", title, main.onExtremeClick);
		Btn("Settings", title, main.onSettingsClick);
		Btn("Facebook", title, main.onFacebookClick);

		// Child 1, the race HUD: its child 3 is the mud splat.
		GameObject hud = menus.guiTexts = Obj("HUD", canvas, false);
		GameObject touch = Obj("TouchButton", hud);
		GUITexture touchTexture = touch.AddComponent<GUITexture>();
		touchTexture.texture = Tex("touch");
		touchTexture.pixelInset = new Rect(1120, 40, 120, 120);
		// The unaliased Button here is the class with clickedTexture, not UIButton.
		touch.AddComponent<Button>().clickedTexture = Tex("touch pressed");
		// The two blanks hold places 1 and 2, so the splat becomes child 3.
		Obj("Blank", hud);
		Obj("Blank", hud);
		Splat(hud);
		// A second, parentless splat becomes the asset Mud. AddAsset takes it off the roots, so
		// scene loads neither kill it nor activate it.
		Engine.AddAsset("Mud", Splat(null));

		GameObject courses = menus.courseSelect = Obj("CourseSelect", canvas, false);
		CourseSelect cs = courses.AddComponent<CourseSelect>();
		cs.buttonSound = button;
		cs.apocalypseStars = Txt("ApocalypseStars", courses);
		cs.cityStars = Txt("CityStars", courses);
		cs.trackStars = Txt("TrackStars", courses);
		Btn("Apocalypse", courses, cs.onApocClick);
		Btn("City", courses, cs.onCityClick);
		Btn("Track", courses, cs.onTrackClick);
		Btn("Back", courses, cs.OnBackClick);

		GameObject levels = menus.levelSelects = Obj("LevelSelect", canvas, false);
		LevelSelects ls = levels.AddComponent<LevelSelects>();
		ls.buttonSound = button;
		Btn("Back", levels, ls.onBackClicked);
		GameObject[] panels = Courses.Select(course =>
		{
			GameObject panel = Obj(course + "Levels", levels, false);
			// Each course gets twelve buttons named like their scenes. Level i needs (i - 1) * 2
			// stars: 0 for level 1, 8 for level 5 and 22 for level 12.
			for (int i = 1; i <= 12; i++) Level(course + "_" + i.ToString("00"), panel, course, i, (i - 1) * 2);
			return panel;
		}).ToArray();
		menus.levelSelectApocalypse = panels[0];
		menus.levelSelectCity = panels[1];
		menus.levelSelectTrack = panels[2];

		GameObject extreme = menus.extremeMenu = Obj("ExtremeMenu", canvas, false);
		ExtremeMenu em = extreme.AddComponent<ExtremeMenu>();
		em.buttonSound = button;
		em.levelNames = ExtremeLevels;
		em.levelPics = ExtremeLevels.Select(n => Art(n.ToLower())).ToArray();
		em.levelName = Txt("LevelName", extreme);
		em.highScoreText = Txt("BestTime", extreme);
		em.levelPic = Obj("Picture", extreme).AddComponent<Image>();
		Btn("Prev", extreme, em.onPrevClick);
		Btn("Next", extreme, em.onNextClick);
		Btn("Back", extreme, em.onBackClick);
		// Play is a level button for Extreme level 1 and needs no stars.
		em.levelSelect = Level("Play", extreme, Menus.WhichCourse.Extreme, 1, 0);

		GameObject settings = menus.settingsMenu = Obj("SettingsMenu", canvas, false);
		// This LevelSelects only supplies onBackClicked for the settings Back button.
		LevelSelects settingsBack = settings.AddComponent<LevelSelects>();
		settingsBack.buttonSound = button;
		AudioToggle sound = Obj("Sound", settings).AddComponent<AudioToggle>();
		// The toggles' Images start without a sprite, so Host shows nothing for them until a
		// sprite is set.
		sound.gameObject.AddComponent<Image>();
		sound.trueTexture = Art("sound on");
		sound.falseTexture = Art("sound off");
		MusicToggle music = Obj("Music", settings).AddComponent<MusicToggle>();
		music.gameObject.AddComponent<Image>();
		music.trueTexture = Art("music on");
		music.falseTexture = Art("music off");
		Btn("Back", settings, settingsBack.onBackClicked);

		// Child 6, turned on in a race: each control sits three levels under NGUIButton.
		GameObject controls = menus.mobileButtons = Obj("Controls", canvas, false);
		NGUIButton ngui = controls.AddComponent<NGUIButton>();
		GameObject frame = Obj("Frame", Obj("Pad", controls));
		foreach (string name in new[] { "Left", "Right", "Accelerate", "Brake" })
			Obj(name, frame).AddComponent<SendControlMessage>();

		// The lose menu serves as the pause menu; its child 4 is the resume button.
		WinMenu win = null;
		GameObject lose = menus.loseMenu = Obj("LoseMenu", canvas, false);
		Btn("Retry", lose, () => win.onRetryClick());
		Btn("Menu", lose, () => win.onCouseSelectClick());
		Obj("Blank", lose);
		Obj("Blank", lose);
		// Resume calls the same NGUIButton.Pause as the Pause button does.
		Btn("Resume", lose, ngui.Pause);

		GameObject winMenu = menus.winMenu = Obj("WinMenu", canvas, false);
		win = winMenu.AddComponent<WinMenu>();
		win.buttonSound = button;
		win.button1Sound = Clip("button 1");
		win.theSound = Clip("win");
		win.timeText = Txt("Time", winMenu);
		win.star1 = Pic("Star1", winMenu, "star");
		win.star2 = Pic("Star2", winMenu, "star");
		win.star3 = Pic("Star3", winMenu, "star");
		Btn("Retry", winMenu, win.onRetryClick);
		Btn("Menu", winMenu, win.onCouseSelectClick);
		Btn("Next", winMenu, win.onNextLevelClick);

		GameObject countdown = menus.countDown = Obj("Countdown", canvas, false);
		CountdownScript cd = countdown.AddComponent<CountdownScript>();
		cd.theSound = Clip("beep");
		cd.three = Txt("Three", countdown, "3").gameObject;
		cd.two = Txt("Two", countdown, "2").gameObject;
		cd.one = Txt("One", countdown, "1").gameObject;

		menus.pauseButton = Btn("Pause", canvas, ngui.Pause);
		menus.pauseButton.SetActive(false);
		// Nothing here ever turns the loading text off, so it appears on every scene's screen.
		Txt("LoadingScreen", canvas, "Loading...");
		main.darkenBG = Obj("DarkenBG", canvas, false);
	}

	private static GameObject Trigger(string name, string tag, float x)
	{
		GameObject g = Obj(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, 0, 0);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>A menu scene (0, 1) or a race "Course_NN" with its own star thresholds.</summary>
	private static void Scene(int level)
	{
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		// Menu scenes, 0 and 1, get only a camera and a full-screen background.
		if (level <= 1)
		{
			GameObject bg = Obj("Background");
			bg.AddComponent<GUITexture>().texture = Tex("background", 1024, 512);
			bg.AddComponent<FullscreenTexture>();
			return;
		}
		// The level number is the part after the underscore: City_07 gives 7, and Extreme_02 gives
		// 2.
		int n = int.Parse(Engine.scenes[level].Split('_')[1]);

		GameObject bike = Obj("Motorcycle");
		bike.transform.position = new Vector3(0, 1, 0);
		Motorcycle_Controller mc = bike.AddComponent<Motorcycle_Controller>();
		bike.AddComponent<Collider>();
		bike.AddComponent<Rigidbody>();
		mc.rearWheel = Obj("RearWheel", bike);
		mc.rearWheel.AddComponent<Rigidbody>();
		GameObject body = Obj("Body", bike);
		// With the bike at (0, 1, 0), the body sits at (0, 2, 0). Host's hit command finds it by
		// the name Body.
		body.transform.localPosition = new Vector3(0, 1, 0);
		body.AddComponent<Collider>();
		BodyTrigger bt = body.AddComponent<BodyTrigger>();
		bt.bonesCrackSound = Clip("bones crack");
		bt.hitSound = Clip("hit");
		bt.oohCrowdSound = Clip("crowd ooh");

		LevelSettings settings = Obj("Level Settings").AddComponent<LevelSettings>();
		// Each threshold rises by 5 per level. Level 4, for example, gives 40 for star 3, 50 for
		// star 2 and 60 for star 1.
		settings.pointsForStar3 = 20 + 5 * n;
		settings.pointsForStar2 = 30 + 5 * n;
		settings.pointsForStar1 = 40 + 5 * n;

		// Along x the track runs Ground 0, Hazard 20, Mud 30, Checkpoint 50 and Finish 100. Host's
		// hit command takes these names.
		Trigger("Ground", "Untagged", 0);
		Trigger("Hazard", "Hazard", 20);
		Trigger("Checkpoint", "Checkpoint", 50);
		Trigger("Finish", "Finish", 100);
		GameObject mud = Trigger("Mud", "Hazard", 30);
		mud.AddComponent<MudScript>();
		GameObject decal = Obj("MudDecal", mud);
		decal.AddComponent<UISprite>().atlas = new UIAtlas { spriteList = { new UISpriteData { name = "mud 1" }, new UISpriteData { name = "mud 2" } } };
		decal.AddComponent<MudObjectNGUI>();

		cam.AddComponent<SmoothFollow>().target = bike.transform;
		// Three effects go on the main camera, each with an empty named shader. Host lists the
		// ones that are enabled.
		ColorCorrectionEffect color = cam.AddComponent<ColorCorrectionEffect>();
		color.shader = new Shader { name = "color correction" };
		color.textureRamp = Tex("ramp");
		cam.AddComponent<EdgeDetectEffect>().shader = new Shader { name = "edge detect" };
		GrayscaleEffect gray = cam.AddComponent<GrayscaleEffect>();
		gray.shader = new Shader { name = "grayscale" };
		gray.textureRamp = Tex("gray ramp");
		gray.rampOffset = 0.1f;

		// The 2D camera starts at z -10 and follows the bike's transform, while the Marker is
		// given the bike object itself.
		GameObject cam2D = Obj("Camera2D");
		cam2D.transform.position = new Vector3(0, 0, -10);
		cam2D.AddComponent<Camera>();
		cam2D.AddComponent<CameraFollow2D>().target = bike.transform;
		Obj("Marker").AddComponent<BlobFollow>().target = bike;
	}
}
