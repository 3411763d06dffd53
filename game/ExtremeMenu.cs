/*
 * Shows the Extreme mode level picker. The level index held by the linked LevelSelect chooses a
 * picture and a name from the parallel levelPics and levelNames arrays, plus a stored best time.
 * The next and previous buttons step that index and wrap around at either end. OnEnable and Update
 * both rebuild the display, so any change to whichLevel appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class ExtremeMenu : MonoBehaviour {
	public GUITexture backButton;

	public GUITexture nextButton;

	public GUITexture prevButton;

	public LevelSelect levelSelect;

	public Text highScoreText;

	private int totalLevels;

	public AudioClip buttonSound;

	public Text levelName;

	public Image levelPic;

	public string[] levelNames;

	public Sprite[] levelPics;

	private float lastClick;

	/// <summary>
	/// Minimum seconds between next/prev clicks, measured in real time so it still works while
	/// Time.timeScale is 0.
	/// </summary>
	private float debounce = .2f;
	// Use this for initialization
	private void Start () {
	
	}

	private void OnEnable(){
		// totalLevels comes from levelNames, so levelPics needs at least as many entries for the
		// indexes below to stay valid.
		totalLevels = levelNames.Length;
		string zeroPad;
		// Levels below 10 get a leading zero, e.g. level 7 reads key "highScoreExtreme_07" and
		// level 12 reads "highScoreExtreme_12".
		if(levelSelect.whichLevel < 10){
			zeroPad = "0";
		} else {
			zeroPad = string.Empty;
		}

		// 99999 is the default when no time is stored, so it means there is no best time yet.
		if(EncryptedPlayerPrefs.GetFloat("highScoreExtreme_"+zeroPad+levelSelect.whichLevel.ToString(), 99999f) == 99999f){
			highScoreText.text = "best time: --";
		} else {
			highScoreText.text = "best time: "+EncryptedPlayerPrefs.GetFloat("highScoreExtreme_"+zeroPad+levelSelect.whichLevel.ToString(), 99999f).ToString();
		}

		// whichLevel is 1-based, hence the -1; it must stay within 1..totalLevels.
		levelPic.sprite = levelPics[levelSelect.whichLevel - 1];
		levelName.text = levelNames[levelSelect.whichLevel - 1];

	}
	// Update is called once per frame
	private void Update () {
		string zeroPad;
		if(levelSelect.whichLevel < 10){
			zeroPad = "0";
		} else {
			zeroPad = string.Empty;
		}
		
		
		if(EncryptedPlayerPrefs.GetFloat("highScoreExtreme_"+zeroPad+levelSelect.whichLevel.ToString(), 99999f) == 99999f){
			highScoreText.text = "best time: --";
		} else {
			highScoreText.text = "best time: "+EncryptedPlayerPrefs.GetFloat("highScoreExtreme_"+zeroPad+levelSelect.whichLevel.ToString(), 99999f).ToString();
		}

		levelPic.sprite = levelPics[levelSelect.whichLevel - 1];
		levelName.text = levelNames[levelSelect.whichLevel - 1];
	}

	public void onBackClick(){
		Camera.main.audio.PlayOneShot(buttonSound);
		Menus.prevMenu = Menus.whichMenu;
		Menus.whichMenu = Menus.WhichMenu.Title;
	}

	public void onNextClick(){

		if((Time.realtimeSinceStartup - lastClick) > debounce){
			lastClick = Time.realtimeSinceStartup;

			Camera.main.audio.PlayOneShot(buttonSound);
			levelSelect.whichLevel++;
			// Wraps past the last level to the first, e.g. with 5 levels 5 -> 6 -> 1.
			if(levelSelect.whichLevel > totalLevels){
				levelSelect.whichLevel = 1;
			}
		}
	}

	public void onPrevClick(){
		if((Time.realtimeSinceStartup - lastClick) > debounce){
			lastClick = Time.realtimeSinceStartup;

			Camera.main.audio.PlayOneShot(buttonSound);
			levelSelect.whichLevel--;
			// Wraps below the first level to the last, e.g. 1 -> 0 -> totalLevels.
			if(levelSelect.whichLevel <= 0){
				levelSelect.whichLevel = totalLevels;
			}
		}

	}
}
