// Replacement for the third-party EncryptedPlayerPrefs script: the values are kept plainly, on the
// stand-in engine's PlayerPrefs. A missing key gives the default, else 0.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static float GetFloat(string key, float defaultValue = 0) { return PlayerPrefs.GetFloat(key, defaultValue); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
}
