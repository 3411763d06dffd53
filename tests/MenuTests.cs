/*
 * Xunit tests that drive the title, course, level, extreme, settings and rate-prompt menus through
 * the Do commands of the Start base class, then check the returned screen text, scene objects and
 * PlayerPrefs. Start resets the game's statics and scenes before each test, but the Do calls
 * within one test build on each other, so each call begins from the screen the previous one left.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Start
{
	[Fact]
	public void TitleOpensPanelsThePageAndTheQuitDialog()
	{
		Assert.Contains("CourseSelect: ", Do("click Course"));
		// Each panel is opened from the title, so "click Back" has to come first to leave the
		// panel the previous call opened.
		Assert.Contains("ExtremeMenu: ", Do("click Back", "click Extreme"));
		Assert.Contains("SettingsMenu: ", Do("click Back", "click Settings"));
		Assert.Contains("opened https://www.facebook.com/", Do("click Back", "click Facebook"));
		Assert.Contains("window \"Would you like to quit?\" [No] [Yes]", Do("key Escape"));
		Assert.DoesNotContain("window", Do("gui No", "wait 0.1"));
		// The first Escape opens the quit dialog and the second closes it; the test expects no
		// darkened background to be left behind.
		Assert.DoesNotContain("DarkenBG", Do("key Escape", "key Escape"));
		Assert.Contains("the program has quit", Do("key Escape", "gui Yes"));
	}

	[Fact]
	public void CourseSelectShowsSavedStarsAndGoesBack()
	{
		PlayerPrefs.SetInt("starsCity_01", 3);
		PlayerPrefs.SetInt("starsCity_12", 2);
		// Worked numbers: City has 3 + 2 = 5 stars saved out of 36, and the other two courses have
		// none.
		Assert.Contains("ApocalypseStars \"0/36\" CityStars \"5/36\" TrackStars \"0/36\"", Do("click Course"));
		Assert.Contains("[Track_01: 0 stars, 0 icons]", Do("click Track"));
		// Escape goes back one menu at a time: first from the track list to CourseSelect, then
		// from there to Title.
		Assert.Contains("menu CourseSelect", Do("key Escape"));
		Assert.Contains("menu Title", Do("key Escape"));
	}

	[Fact]
	public void LevelSelectShowsStarsLocksAndLoadsBehindTheLoadingScreen()
	{
		PlayerPrefs.SetInt("starsApocalypse_01", 2);
		string screen = Do("click Course", "click Apocalypse");
		Assert.Contains("[Apocalypse_01: 2 stars, 2 icons]", screen);
		Assert.Contains("[Apocalypse_02: 0 stars, 0 icons]", screen);
		// Only Apocalypse_01 has stars saved, so the test expects _02 to be open and _03 to be
		// greyed.
		Assert.Contains("[Apocalypse_03: 0 stars, 0 icons, greyed]", screen);
		Assert.Contains("scene Menu", Do("click Apocalypse_03"));
		// The onClick listeners are called directly, with no Do, so no frame passes and the
		// loading screen can be checked before the level loads.
		GameObject.Find("Apocalypse_02").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Assert.NotNull(GameObject.Find("LoadingScreen"));
		Assert.Contains("scene Apocalypse_02 | menu Countdown", Do("wait 0.02"));
		Assert.Null(GameObject.Find("LoadingScreen"));
	}

	[Fact]
	public void LevelWithoutASceneFallsBackToLevelSelect()
	{
		// Replacing the name means "City_01" is no longer in Engine.scenes, so the attempt to load
		// that level fails.
		Engine.scenes[Engine.scenes.IndexOf("City_01")] = "Missing";
		string screen = Do("click Course", "click City", "click City_01");
		Assert.Contains("error: Failed to load scene: City_01", screen);
		Assert.Contains("scene Menu | menu LevelSelect", screen);
	}

	[Fact]
	public void ExtremeMenuShowsBestTimeWrapsIgnoresQuickClicksAndPlays()
	{
		PlayerPrefs.SetFloat("highScoreExtreme_01", 12.5f);
		Assert.Contains("LevelName \"Canyon\" BestTime \"best time: 12.5\" Picture=canyon", Do("wait 0.3", "click Extreme"));
		Assert.Contains("LevelName \"Volcano\" BestTime \"best time: --\" Picture=volcano", Do("wait 0.3", "click Prev"));
		Assert.Contains("Volcano", Do("click Next"));
		Assert.Contains("Canyon", Do("wait 0.3", "click Next"));
		Assert.Contains("menu Title", Do("click Back"));
		Assert.Contains("scene Extreme_01", Do("click Extreme", "click Play"));
	}

	[Fact]
	public void SettingsShowsTheTogglesAndGoesBack()
	{
		Assert.Contains("SettingsMenu: Sound=sound on Music=music on [Back]", Do("click Settings"));
		Assert.Contains("menu Title", Do("click Back"));
	}

	[Fact]
	public void RatePromptAnswersStoreTheKeyInMenusAndStartTheCountdownInARace()
	{
		// APP_ID is a private static field, so it is read through reflection to build the same key
		// the rate prompt writes.
		string key = "rateme-plugin-futureaskdate" + typeof(Menus).GetField("APP_ID", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		Do("send Canvas OnRateClicked");
		Assert.Equal(-1, PlayerPrefs.GetInt(key));
		Do("click Course", "click City", "click City_01");
		CountdownScript countdown = GameObject.Find("Countdown").GetComponent<CountdownScript>();
		// Stopping the countdown first lets the next assertion show that cancelling the prompt is
		// what starts it again.
		countdown.running = false;
		Do("send Canvas OnCancelClicked");
		Assert.True(countdown.running);
		Assert.Equal(-1, PlayerPrefs.GetInt(key + "pro"));
	}
}
