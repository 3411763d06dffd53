/*
 * Handles back navigation from the level-select screens, from either Escape or the back button,
 * with the same rules. Level select goes back to course select, and build scenes 0 and 1 go to the
 * title. A paused race goes to the pause menu, and any other case goes to the lose menu. Only
 * Menus.whichMenu changes; Menus.Update then shows the matching panel.
 */
using UnityEngine;

public class LevelSelects : MonoBehaviour {

	public GUITexture backButton;
	public AudioClip buttonSound;

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {	
		if(Input.GetKeyDown(KeyCode.Escape)){
			Camera.main.audio.PlayOneShot(buttonSound);
			if(Menus.whichMenu == Menus.WhichMenu.LevelSelect){
				Menus.whichMenu = Menus.WhichMenu.CourseSelect;
			} else if(Application.loadedLevel <= 1){
				Menus.whichMenu = Menus.WhichMenu.Title;
			} else if(Menus.isPaused){
				Menus.whichMenu = Menus.WhichMenu.Pause;
			} else {
				Menus.whichMenu = Menus.WhichMenu.Lose;
			}
			Debug.Log("back");
		}
	}

	public void onBackClicked(){
		Camera.main.audio.PlayOneShot(buttonSound);
		if(Menus.whichMenu == Menus.WhichMenu.LevelSelect){
			Menus.whichMenu = Menus.WhichMenu.CourseSelect;
		} else if(Application.loadedLevel <= 1){
			Menus.whichMenu = Menus.WhichMenu.Title;
		} else if(Menus.isPaused){
			Menus.whichMenu = Menus.WhichMenu.Pause;
		} else {
			Menus.whichMenu = Menus.WhichMenu.Lose;
		}
		Debug.Log("back");
	}
}
