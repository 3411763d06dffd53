/*
 * Holds per-scene star thresholds. The level number is parsed from the scene name, and setStars
 * turns a finishing score into a star count shared through Score.stars.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour {
public double pointsForStar1 = 0;
public double pointsForStar2 = 0;
public double pointsForStar3 = 0;
	public Menus.WhichCourse whichCourse;
	public int lvl;
	public int stars = 0;
	public GUIText lvlText;
	// Use this for initialization
	private void Start () {
		string[] splitString = Application.loadedLevelName.Split('_');
		// Expects names like "City_03"; the part after the first underscore is parsed, so "03"
		// gives 3.
		lvl = int.Parse(splitString[1]);

		stars = Score.stars;

		Menus.playCount++;

		print(Menus.playCount);
		
		GameObject.Find("Canvas").transform.GetChild(6).gameObject.SetActive(true);

	}

	public void setStars(float theScore){
		// Lower scores earn more stars, e.g. thresholds 30/40/50 (star3/star2/star1) and a score
		// of 35 give 2 stars; a score at or above pointsForStar1 leaves stars unchanged.
		if(theScore < pointsForStar3){
			stars = 3;
		} else if(theScore < pointsForStar2){
			stars = 2;
		} else if(theScore < pointsForStar1){
			stars = 1;
		}
		Score.stars = stars;
	}
	// Update is called once per frame
	private void Update () {
	
	}
}
