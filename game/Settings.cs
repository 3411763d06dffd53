/// <summary>
/// Player settings shared by every scene: sound and music volume and the game speed, 1 unless set.
/// </summary>
public class Settings {
	public static float volume = 1f;
	public static float musicVolume = 1f;
	public static float speed = 1f;
}
