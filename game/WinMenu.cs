/*
 * Win screen that, each time it is enabled, plays a sound, refreshes the score, shows the finish
 * time to two decimals and lights one star object per earned star. Its buttons reset the
 * checkpoint and load the same level, the course select scene or the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinMenu : MonoBehaviour
{
	public GUITexture retryButton;
	public GUITexture courseSelect;
	public Text timeText;
	private Score scoreObj;
	public GameObject star1, star2, star3;
	public AudioClip buttonSound, button1Sound, theSound;

	// Use this for initialization
	void Start () 
	{
		scoreObj = Score.GetInstance ();

	}
	
	void OnEnable()
	{
		Camera.main.audio.PlayOneShot(theSound);
		// OnEnable can run before Start, so the score object is fetched here as well.
		if (scoreObj == null)scoreObj = Score.GetInstance ();
		scoreObj.updateGui();
		timeText.text = "Time: " + Motorcycle_Controller.time.ToString("F2");
		// Stars light cumulatively: with two stars, star1 and star2 are enabled and star3 is
		// hidden.
		if (Score.stars >= 3) star3.SetActive(true);
		else star3.SetActive(false);
		if (Score.stars >= 2)star2.SetActive(true);
		else star2.SetActive(false);
		if (Score.stars >= 1)star1.SetActive(true);
		else star1.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void onRetryClick()
	{
		Camera.main.audio.PlayOneShot (button1Sound);
        BodyTrigger.loadCheckPoint = 0;
        Menus.Loading (true);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void onCouseSelectClick()
	{
		Camera.main.audio.PlayOneShot (buttonSound);
		Menus.prevMenu = Menus.whichMenu;
		Menus.Loading (true);
		Menus.whichMenu = Menus.WhichMenu.CourseSelect;
		Application.LoadLevel (1);
	}

	public void onNextLevelClick()
	{
		Menus.currentLevel ++;
		// Single-digit levels get a leading zero, so level 3 loads whichCourse + "_03" and level
		// 10 loads whichCourse + "_10".
		string levelName = (Menus.currentLevel < 10) ? "0" : "";
        BodyTrigger.loadCheckPoint = 0;
		Motorcycle_Controller.score = 0;
		Motorcycle_Controller.time = 0.0f;
		Camera.main.audio.PlayOneShot (buttonSound);
		Menus.Loading (true);
		Application.LoadLevel (Menus.whichCourse + "_" + levelName + Menus.currentLevel.ToString());
	}

}
