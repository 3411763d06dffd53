/*
 * Drives one level button. It reads that level's saved star count for the current course and
 * compares the player's total stars with starsRequired to lock or unlock the level. The result is
 * shown through three star objects, a tinted image and two text children. Awake wires the click
 * handler and finds the texts as children 3 and 4, so the button must keep that child order.
 * Clicking an unlocked button writes the level and course into Menus, resets run state and loads a
 * scene named course_paddedLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using  UnityEngine.Events;

public class LevelSelect : MonoBehaviour {

	public bool unlocked = true;

	public int starsRequired = 0;

	public int whichLevel;

	public Text lvlText;

	public Text starsText;

	public Color disabledColor;

	public Menus.WhichCourse whichCourse;

	private string zeroPad;

	public GameObject star1;
	public GameObject star2;
	public GameObject star3;


	private int stars;
	public AudioClip buttonSound;

	private void Awake() {
		starsText = transform.GetChild(3).GetComponent<Text>();
		lvlText = transform.GetChild(4).GetComponent<Text>();
		disabledColor = new Color(1,0,0,.8f);
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onLevelClick);
	}

	// Use this for initialization
	private void Start () {
		if(whichLevel < 10){
			zeroPad = "0";
		} else {
			zeroPad = string.Empty;
		}
		// The key is "stars", the Menus.whichCourse enum name, "_" and the padded level, e.g.
		// "starsCity_03"; it uses the static course, not this button's whichCourse.
		stars = EncryptedPlayerPrefs.GetInt("stars"+(Menus.whichCourse)+"_"+zeroPad+whichLevel);
		
		if(Score.totalStars < starsRequired){
			unlocked = false;
		} else {
			unlocked = true;
		}
		
		// Stars light cumulatively: 2 stored stars turn on star1 and star2 and leave star3 off.
		if(stars >= 3){
			star3.SetActive(true);
		} else {
			star3.SetActive(false);
		}
		if(stars >= 2){
			star2.SetActive(true);
		} else {
			star2.SetActive(false);
		}
		if(stars >= 1){
			star1.SetActive(true);
		} else {
			star1.SetActive(false);
		}

		if(!unlocked){
			GetComponent<Image>().color = disabledColor;
		} else {
			GetComponent<Image>().color = Color.white;
		}

		starsText.text = stars + " stars";
		lvlText.text = whichLevel.ToString();

	}

	/// <summary>
	/// Repeats the Start logic each time the button is enabled, so star counts and lock state
	/// refresh whenever the level select panel reappears.
	/// </summary>
	private void OnEnable(){
		if(whichLevel < 10){
			zeroPad = "0";
		} else {
			zeroPad = string.Empty;
		}
		stars = EncryptedPlayerPrefs.GetInt("stars"+(Menus.whichCourse)+"_"+zeroPad+whichLevel);
		
		if(Score.totalStars < starsRequired){
			unlocked = false;
		} else {
			unlocked = true;
		}
		
		if(stars >= 3){
			star3.SetActive(true);
		} else {
			star3.SetActive(false);
		}
		if(stars >= 2){
			star2.SetActive(true);
		} else {
			star2.SetActive(false);
		}
		if(stars >= 1){
			star1.SetActive(true);
		} else {
			star1.SetActive(false);
		}

		if(!unlocked){
			GetComponent<Image>().color = disabledColor;
		} else {
			GetComponent<Image>().color = Color.white;
		}

		starsText.text = stars + " stars";
		lvlText.text = whichLevel.ToString();

		if(whichLevel < 10){
			zeroPad = "0";
		} else {
			zeroPad = string.Empty;
		}
	}

	// Update is called once per frame
	private void Update () {
	
	}

	public void onLevelClick(){
		// Ignores clicks while a scene is already loading, so one tap cannot start two loads.
		if(unlocked && !Application.isLoadingLevel){
			Menus.currentLevel = whichLevel;
			Menus.whichCourse = whichCourse;
			BodyTrigger.loadCheckPoint = 0;
			Motorcycle_Controller.score = 0;
			Motorcycle_Controller.time = 0;
			Camera.main.audio.PlayOneShot(buttonSound);
			Menus.Loading(true);
			Debug.Log(Menus.whichCourse+"_"+zeroPad+whichLevel);
			// The scene name uses the course just copied in, e.g. City level 3 loads "City_03".
			Application.LoadLevel(Menus.whichCourse+"_"+zeroPad+whichLevel);
			// If the load did not start, it logs the name and reloads the current scene with the
			// level select menu requested.
			if(!Application.isLoadingLevel){
				Debug.LogError("Failed to load scene: " + Menus.whichCourse + "_" + zeroPad+whichLevel);
				Menus.whichMenu = Menus.WhichMenu.LevelSelect;
				Menus.showMenu = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}

	}
}
