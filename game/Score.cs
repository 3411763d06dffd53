/// <summary>
/// The result of the last run and the star total of the current course; saves finished runs under
/// the keys the menus read ("stars" / "highScore" + course + "_" + two-digit level).
/// </summary>
public class Score {
	private static Score instance;

	public static float highScore;

	public static int stars;

	public static int totalStars;

	private int maxLvls = 12;

	public static Score GetInstance(){
		if(instance == null){
			instance = new Score();
		}
		return instance;
	}

	private static string Key(string prefix, int level){
		return prefix + Menus.whichCourse + "_" + (level < 10 ? "0" : string.Empty) + level;
	}

	/// <summary>
	/// Sums the saved stars of levels 1 to 12 of Menus.whichCourse.
	/// </summary>
	public void updateTotalStars(){
		totalStars = 0;
		for(int i = 1; i < maxLvls + 1; i++){
			totalStars += EncryptedPlayerPrefs.GetInt(Key("stars", i), 0);
		}
	}

	/// <summary>
	/// Saves the finished run of Menus.currentLevel: the stars when more than saved, the time when
	/// lower than saved (99999 meaning none), then refreshes the total.
	/// </summary>
	public void updateGui(){
		if(stars > EncryptedPlayerPrefs.GetInt(Key("stars", Menus.currentLevel), 0)){
			EncryptedPlayerPrefs.SetInt(Key("stars", Menus.currentLevel), stars);
		}
		if(highScore < EncryptedPlayerPrefs.GetFloat(Key("highScore", Menus.currentLevel), 99999f)){
			EncryptedPlayerPrefs.SetFloat(Key("highScore", Menus.currentLevel), highScore);
		}
		updateTotalStars();
	}
}
