using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUITexture courseSelect;

	public GUITexture settingsButton;

	public GUITexture facebookButton;

	public GUITexture extremeButton;

	public AudioClip buttonSound;

	public GUIStyle quitBox;
	public GUIStyle quitButton;

	private bool showDialog;
	private Rect windowRect;

	public GameObject darkenBG; 

	private string APP_ID = "com.taltelio.adrenalineoutlaws";

	// Use this for initialization
	private void Start () {

	}

	private void OnEnable(){
		windowRect = new Rect(Screen.width /2 - 200, Screen.height /2 - 150, 400, 300);
	}
	
	// Update is called once per frame
	private void Update () {	
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape toggles the quit dialog and its darkened background on and off.
			showDialog = !showDialog;
			darkenBG.SetActive(showDialog);
		}
	}

	 private void OnGUI(){
		if(showDialog){
			darkenBG.SetActive(true);
			// The modal window is only drawn while showDialog is set; darkenBG stays on until No
			// or Escape closes it.
			windowRect = GUI.ModalWindow (0, windowRect, DoMyWindow, "Would you like to quit?", quitBox);
		}	
	 }

	 
	 private void DoMyWindow(int windowID) {
		 // Button rectangles are relative to the 400x300 window centred in OnEnable.
		 if(GUI.Button(new Rect(25,175,100,100), "No", quitButton)){
			darkenBG.SetActive(false);
			showDialog = false;
		 }
		 if(GUI.Button(new Rect(275,175,100,100), "Yes", quitButton)){
			Application.Quit();
		 }	
	 }

	/// <summary>
	/// Each menu button records where it came from in prevMenu before it switches menus.
	/// </summary>
	public void onCourseClick(){
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.prevMenu = Menus.whichMenu;
		Menus.whichMenu = Menus.WhichMenu.CourseSelect;
	}

	public void onExtremeClick(){
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.prevMenu = Menus.whichMenu;
		Menus.whichMenu = Menus.WhichMenu.Extreme;
	}

	public void onSettingsClick(){
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.prevMenu = Menus.whichMenu;
		Menus.whichMenu = Menus.WhichMenu.Settings;
	}

	public void onFacebookClick(){
		Application.OpenURL("https://www.facebook.com/belratia/");
	}
}
