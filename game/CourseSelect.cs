/*
 * Drives the course selection screen: it shows each course's earned stars against the maximum,
 * sends Menus to level selection for the chosen course, and handles Back. Star totals are
 * recomputed from EncryptedPlayerPrefs each time the object is enabled. Back works the same way
 * from the Escape key or OnBackClick, choosing the previous menu from Menus, BodyTrigger and the
 * scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CourseSelect : MonoBehaviour
{	
	public GUITexture backButton;
	public GUITexture bg;
	public GUITexture apocalypseButton;
	public GUITexture cityButton;
	public GUITexture trackButton;

	public Text apocalypseStars;
	public Text cityStars;
	public Text trackStars;

	private Score scoreObj;
	/// <summary>
	/// Levels per course; each level is worth up to 3 stars, so each course shows a maximum of 36.
	/// </summary>
	private int maxLvls = 12;

	public AudioClip buttonSound;

	// Use this for initialization
	void Start () {
		// OnEnable runs before Start, so it may already have filled scoreObj.
		if(scoreObj == null)
		{
			scoreObj = Score.GetInstance();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Camera.main.audio.PlayOneShot(buttonSound);
			if(Menus.whichMenu == Menus.WhichMenu.LevelSelect)
			{
				Menus.whichMenu = Menus.WhichMenu.CourseSelect;
			}
			else if(Application.loadedLevel <= 1)
			{
				Menus.whichMenu = Menus.WhichMenu.Title;
			}
			else if(BodyTrigger.finish)
			{
				Menus.whichMenu = Menus.WhichMenu.Win;
			}
			else if(Menus.isPaused)
			{
				Menus.whichMenu = Menus.WhichMenu.Pause;
			}
			else
			{
				Menus.whichMenu = Menus.WhichMenu.Lose;
			}
			Debug.Log("back");
		}
	}

	void OnEnable()
	{
		// In scene 1 the pause flag is cleared whenever this screen is shown.
		if (Application.loadedLevel == 1)
		{
			Menus.isPaused = false;
		}

		if(scoreObj == null)
		{
			scoreObj = Score.GetInstance();
		}
		scoreObj.updateTotalStars ();
		UpdateStarTotals ();
	}

	private void UpdateStarTotals()
	{
		int total = 0;
		string zeroPad = string.Empty;

		// Keys are built as stars, course name, an underscore and a two-digit level: level 7 of
		// City reads starsCity_07 and level 12 reads starsCity_12, and a missing key counts as 0.
		for (int i = 1; i < maxLvls + 1; i++)
		{
			zeroPad = i < 10 ? "0" : string.Empty;
			total += EncryptedPlayerPrefs.GetInt("stars" + Menus.WhichCourse.Apocalypse.ToString() + "_" + zeroPad + i.ToString(), 0);
		}

		apocalypseStars.text = total.ToString() + "/" + (maxLvls * 3).ToString();
		
		total = 0;
		zeroPad = string.Empty;
		
		for (int i = 1; i < maxLvls + 1; i++)
		{
			zeroPad = i < 10 ? "0" : string.Empty;
			total += EncryptedPlayerPrefs.GetInt("stars" + Menus.WhichCourse.City.ToString() + "_" + zeroPad + i.ToString(), 0);
		}
		
		cityStars.text = total.ToString() + "/" + (maxLvls * 3).ToString();
		
		total = 0;
		zeroPad = string.Empty;

		for (int i = 1; i < maxLvls + 1; i++)
		{
			zeroPad = i < 10 ? "0" : string.Empty;
			total += EncryptedPlayerPrefs.GetInt("stars" + Menus.WhichCourse.Track.ToString() + "_" + zeroPad + i.ToString(), 0);
		}
	
		trackStars.text = total.ToString() + "/" + (maxLvls * 3).ToString();
	}

	public void OnBackClick()
	{
		Camera.main.audio.PlayOneShot(buttonSound);
		if(Menus.whichMenu == Menus.WhichMenu.LevelSelect)
		{
			Menus.whichMenu = Menus.WhichMenu.CourseSelect;
		}
		else if(Application.loadedLevel <= 1)
		{
			Menus.whichMenu = Menus.WhichMenu.Title;
		}
		else if(BodyTrigger.finish)
		{
			Menus.whichMenu = Menus.WhichMenu.Win;
		}
		else if(Menus.isPaused)
		{
			Menus.whichMenu = Menus.WhichMenu.Pause;
		}
		else
		{
			Menus.whichMenu = Menus.WhichMenu.Lose;
		}
		Debug.Log("back");
	}

	public void onApocClick()
	{
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.whichCourse = Menus.WhichCourse.Apocalypse;
		scoreObj.updateTotalStars();
		Menus.whichMenu = Menus.WhichMenu.LevelSelect;
	}

	public void onCityClick()
	{
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.whichCourse = Menus.WhichCourse.City;
		scoreObj.updateTotalStars();
		Menus.whichMenu = Menus.WhichMenu.LevelSelect;
	}

	public void onTrackClick()
	{
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.whichCourse = Menus.WhichCourse.Track;
		scoreObj.updateTotalStars();
		Menus.whichMenu = Menus.WhichMenu.LevelSelect;
	}

}
