/*
 * Acts as the central menu state machine. Static properties hold the current and previous menu,
 * the course, and the pause, loading and show-menu flags, and other scripts set these directly.
 * Each frame Update applies that state, setting Time.timeScale and switching whole panels on or
 * off to match whichMenu. OnLevelWasLoaded starts the countdown in race scenes (build index above
 * 1). Loading shows or hides an object found by name, and Start resets everything to the title
 * menu.
 */
using UnityEngine;

public class Menus : MonoBehaviour {
	public GameObject pauseButton;

	public GameObject mobileButtons;

	public GameObject courseSelect;

	public GameObject levelSelects;

	public GameObject levelSelectApocalypse;

	public GameObject levelSelectCity;

	public GameObject levelSelectTrack;


	public GameObject loseMenu;

	public GameObject winMenu;

	public GameObject guiTexts;

	public GameObject titleMenu;

	public GameObject settingsMenu;

	public GameObject countDown;

	public GameObject extremeMenu;

	/// <summary>
	/// Static and found lazily by name, so it is looked up again whenever the cached reference is
	/// missing, e.g. after a scene change destroyed it.
	/// </summary>
	public static GameObject loadingScreen;

	private static int previousLevel;

	/// <summary>
	/// Minimum real seconds between pause toggles.
	/// </summary>
	private static float debounce = 0.5f;

	private static string APP_ID = "com.taltelio.adrenalineoutlaws";

	private static bool _showMenu;

	public AudioClip buttonSound;

	private static bool _loading;

	public static int currentLevel = 0;

	private static bool _isPaused;

	public static int playCount = 0;

	private static float lastPause;

	/// <summary>
	/// Set when a race scene loads and cleared on arrival at scene 1. The rating callbacks use it
	/// to restart the countdown instead of only storing a preference.
	/// </summary>
	private static bool inRace;

	/// <summary>
	/// theMenu and theCourse mirror the static state each frame so it can be seen in the Inspector.
	/// </summary>
	public WhichMenu theMenu;

    public WhichCourse theCourse;

	private static WhichMenu _whichMenu;

	private static WhichCourse _whichCourse;

	private static WhichMenu _prevMenu;
			
	public static bool showMenu{
		get {return _showMenu;}
		set{  _showMenu = value;}
	}

	public static bool loading{
		get { return _loading;}
		set { _loading = value;}
	}

	public static bool isPaused{
		get { return _isPaused;}
		set { _isPaused = value;}
	}

	public static WhichMenu whichMenu{
		get {return _whichMenu;}
		set{ _whichMenu = value;}
	}

	public static WhichCourse whichCourse{
		get {return _whichCourse;}
		set{ _whichCourse = value;}
	}

	public static WhichMenu prevMenu{
		get {return _prevMenu;}
		set{ _prevMenu = value;}
	}

	private void OnRateClicked()
	{
		
		// Outside a race the stored ask date is set to -1; in a race the countdown is restarted
		// instead.
		if(!inRace){
			PlayerPrefs.SetInt("rateme-plugin-futureaskdate" + APP_ID, -1);
		} else {
			countDown.GetComponent<CountdownScript>().running = true;
		}
	}
	
	private void OnRemindMeClicked()
	{
		PlayerPrefs.Save();
	}
	
	private void OnCancelClicked()
	{
		// In a race the key gets a "pro" suffix, so the two cases store separate entries.
		PlayerPrefs.SetInt("rateme-plugin-futureaskdate" + APP_ID + (inRace ? "pro" : string.Empty), -1);
		if(inRace){
			countDown.GetComponent<CountdownScript>().running = true;
		}

	}

	// Use this for initialization
	private void Start () {
		Loading(false);

		showMenu = true;

		isPaused = false;

		whichMenu = WhichMenu.Title;

		playCount = 0;
	}

	private void OnLevelWasLoaded(int lvl){
		//Start a timer
		if(Application.loadedLevel > 1){
			whichMenu = WhichMenu.Countdown;
			isPaused = true;
			showMenu = true;
			countDown.SetActive(true);
			inRace = true;
			countDown.GetComponent<CountdownScript>().running = true;
			
		} else if (Application.loadedLevel == 1 && (Score.totalStars > 0 && previousLevel != Application.loadedLevel)){
			inRace = false;
			Debug.Log("rate me popup");
		}
		// Remembered so that reloading scene 1 over itself does not count as arriving.
		previousLevel = Application.loadedLevel;
		Loading(false);
	}

	public static void TogglePause(){
		// Ignored during the countdown and within debounce seconds of the last toggle, measured in
		// real time so it works while timeScale is 0.
		if(whichMenu != WhichMenu.Countdown && Time.realtimeSinceStartup - lastPause > debounce){
			prevMenu = whichMenu;
			lastPause = Time.realtimeSinceStartup;
			isPaused = !isPaused;
			if(isPaused){
				whichMenu = WhichMenu.Pause;
				showMenu = true;
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
				// whichMenu stays Pause on resume; it is showMenu false that hides the menus.
				whichMenu = WhichMenu.Pause;
				showMenu = false;
			}
		}
	}

	/// <summary>
	/// Both branches re-find the object by name when the cached reference is gone, then set its
	/// active state to isLoading.
	/// </summary>
	public static void Loading(bool isLoading){
		loading = isLoading;
		if(loading){
			if(!loadingScreen){
				loadingScreen = GameObject.Find("LoadingScreen");
			}
			loadingScreen.SetActive(true);
		} else {
			if(!loadingScreen){
				loadingScreen = GameObject.Find("LoadingScreen");
			}
			loadingScreen.SetActive(false);
		}

	}
	
	// Update is called once per frame
	private void Update () {	
		// Forces timeScale to 0 every frame while paused; when unpaused, Settings.speed overrides
		// the 1 set by TogglePause.
		if(isPaused){
			Time.timeScale = 0;
			if(whichMenu != WhichMenu.Countdown){
				pauseButton.gameObject.SetActive(true);
			}
		} else {
			Time.timeScale = Settings.speed;
		}

		theMenu = whichMenu;
		theCourse = whichCourse;

		// While showMenu is set, the mobile controls are hidden and the switch enables one panel.
		// Each case disables the other panels explicitly, so a new panel must be handled in every
		// case.
		if(showMenu){		
			mobileButtons.SetActive(false);
			switch(whichMenu){
			case WhichMenu.CourseSelect:
				winMenu.gameObject.SetActive(false);
				levelSelects.SetActive(false);
				loseMenu.SetActive(false);
				titleMenu.SetActive(false);
				settingsMenu.SetActive(false);
				extremeMenu.SetActive(false);
				courseSelect.SetActive(true);
				if(isPaused){
					pauseButton.gameObject.SetActive(true);
					guiTexts.SetActive(true);
				} else {
					pauseButton.gameObject.SetActive(false);
					guiTexts.SetActive(false);
				}
				break;
			case WhichMenu.Extreme:
				winMenu.gameObject.SetActive(false);
				levelSelects.SetActive(false);
				loseMenu.SetActive(false);
				titleMenu.SetActive(false);
				settingsMenu.SetActive(false);
				courseSelect.SetActive(false);
				extremeMenu.SetActive(true);
				if(isPaused){
					pauseButton.gameObject.SetActive(true);
					guiTexts.SetActive(true);
				} else {
					pauseButton.gameObject.SetActive(false);
					guiTexts.SetActive(false);
				}
				break;
			case WhichMenu.LevelSelect:
				winMenu.gameObject.SetActive(false);
				courseSelect.SetActive(false);
				extremeMenu.SetActive(false);
				loseMenu.SetActive(false);
				titleMenu.SetActive(false);
				settingsMenu.SetActive(false);
				levelSelects.SetActive(true);
				if(isPaused){
					pauseButton.gameObject.SetActive(true);
					guiTexts.SetActive(true);
				} else {
					pauseButton.gameObject.SetActive(false);
					guiTexts.SetActive(false);
				}

				// Only one course panel is shown; WhichCourse.Extreme has no case here, so the
				// course panels keep their previous state.
				switch(whichCourse){
				case WhichCourse.Apocalypse:
					levelSelectApocalypse.SetActive(true);
					levelSelectCity.SetActive(false);
					levelSelectTrack.SetActive(false);
					break;
				case WhichCourse.City:
					levelSelectApocalypse.SetActive(false);
					levelSelectCity.SetActive(true);
					levelSelectTrack.SetActive(false);
					break;
				case WhichCourse.Track:
					levelSelectApocalypse.SetActive(false);
					levelSelectCity.SetActive(false);
					levelSelectTrack.SetActive(true);
					break;
			}

			
			
				break;
			case WhichMenu.Lose:
				levelSelects.SetActive(false);
				courseSelect.SetActive(false);
				extremeMenu.SetActive(false);
				winMenu.gameObject.SetActive(false);
				settingsMenu.SetActive(false);
				pauseButton.gameObject.SetActive(false);
				titleMenu.SetActive(false);
				loseMenu.SetActive(true);
				// The lose menu doubles as the pause menu: child 4 is hidden for Lose and shown
				// for Pause.
				loseMenu.transform.GetChild(4).gameObject.SetActive(false);
				guiTexts.SetActive(false);
				break;
			case WhichMenu.Pause:
				levelSelects.SetActive(false);
				courseSelect.SetActive(false);
				extremeMenu.SetActive(false);
				titleMenu.SetActive(false);
				winMenu.gameObject.SetActive(false);
				settingsMenu.SetActive(false);
				loseMenu.SetActive(true);
				loseMenu.transform.GetChild(4).gameObject.SetActive(true);
				pauseButton.gameObject.SetActive(true);
				break;
			case WhichMenu.Win:
				levelSelects.SetActive(false);
				courseSelect.SetActive(false);
				loseMenu.SetActive(false);
				extremeMenu.SetActive(false);
				titleMenu.SetActive(false);
				settingsMenu.SetActive(false);
				pauseButton.gameObject.SetActive(false);
				winMenu.gameObject.SetActive(true);
				break;
			case WhichMenu.Title:
				levelSelects.SetActive(false);
				winMenu.gameObject.SetActive(false);
				courseSelect.SetActive(false);
				guiTexts.SetActive(false);
				extremeMenu.SetActive(false);
				loseMenu.SetActive(false);
				settingsMenu.SetActive(false);
				// Returning to the title always clears the pause flag.
				isPaused = false;
				pauseButton.gameObject.SetActive(false);
				titleMenu.SetActive(true);
				break;
			case WhichMenu.Settings:
				levelSelects.SetActive(false);
				winMenu.gameObject.SetActive(false);
				courseSelect.SetActive(false);
				pauseButton.gameObject.SetActive(false);
				guiTexts.SetActive(false);
				extremeMenu.SetActive(false);
				titleMenu.SetActive(false);
				loseMenu.SetActive(false);
				settingsMenu.SetActive(true);
				break;
			case WhichMenu.Countdown:
				winMenu.gameObject.SetActive(false);
				courseSelect.SetActive(false);
				levelSelects.SetActive(false);
				loseMenu.SetActive(false);
				extremeMenu.SetActive(false);
				settingsMenu.SetActive(false);
				mobileButtons.SetActive(false);
				pauseButton.gameObject.SetActive(false);
				guiTexts.SetActive(false);
				break;
			}
		} else {
			winMenu.gameObject.SetActive(false);
			courseSelect.SetActive(false);
			extremeMenu.SetActive(false);
			levelSelects.SetActive(false);
			loseMenu.SetActive(false);
			settingsMenu.SetActive(false);
			mobileButtons.SetActive(true);
			pauseButton.gameObject.SetActive(true);
			guiTexts.SetActive(true);
		}
	}

	private void OnApplicationPause(bool pause){
		if(pause){
			// When the app goes to the background during controllable play in a race, the game is
			// paused and the pause menu is requested.
			if(!isPaused && Motorcycle_Controller.isControllable && Application.loadedLevel > 1){
				isPaused = true;
				showMenu = true;
				prevMenu = whichMenu;
				whichMenu = WhichMenu.Pause;
			}
		}
	}

	public enum WhichMenu{
		Title, 
		Lose,
		Win,
		CourseSelect,
		LevelSelect,
		Extreme,
		Pause,
		Settings,
		Countdown
	}

	public enum WhichCourse {
		Apocalypse,
		City,
		Track,
		Extreme
	}
}
