/*
 * Xunit tests of a race from the countdown through to the win or lose menu. They cover the
 * countdown pause and beeps, the controls acting on the bike's rigidbodies, the race clock,
 * pausing, finishing and star saving, crashes, and checkpoints. Each test starts from the fresh
 * program state made by Start, and most use Race to get past the countdown first.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Start
{
	[Fact]
	public void RaceOpensPausedOnTheCountdownThenResumesWithTheControls()
	{
		string countdown = Do("click Course", "click City", "click City_01");
		// The countdown is expected to hold the game paused with a time scale of 0, with the
		// controls hidden.
		Assert.Contains("scene City_01 | menu Countdown | paused | time scale 0", countdown);
		Assert.DoesNotContain("Controls:", countdown);
		string screen = Do("wait 4");
		Assert.Contains("menu none | time scale 1", screen);
		Assert.Contains("Controls: <Left> <Right> <Accelerate> <Brake>", screen);
		Assert.Contains("Pause: [Pause]", screen);
		Assert.DoesNotContain("Countdown:", screen);
		// Splitting on "heard beep" gives one more piece than there are beeps, so 3 means exactly
		// three beeps across both screens.
		Assert.Equal(3, (countdown + screen).Split("heard beep").Length - 1);
	}

	[Fact]
	public void ControlsDriveTheBikeAndTheClockRunsOnlyWhileRacing()
	{
		Race();
		Assert.Contains("inputs accelerate", Do("down Accelerate", "wait 1"));
		Rigidbody wheel = GameObject.Find("RearWheel").rigidbody;
		// Accelerating is expected to spin the rear wheel toward negative z.
		Assert.True(wheel.angularVelocity.z < 0);
		Do("up Accelerate", "down Brake");
		Assert.Equal(0, wheel.angularVelocity.z);
		Rigidbody bike = GameObject.Find("Motorcycle").rigidbody;
		Do("up Brake", "down Left");
		Assert.True(bike.angularVelocity.z > 0);
		Motorcycle_Controller player = bike.GetComponent<Motorcycle_Controller>();
		// Right is pressed before Left is released, so at least one side is held at every step and
		// the flag has to stay true.
		Do("down Right", "up Left");
		Assert.True(player.leftORrightPressed);
		Assert.Contains("inputs right", Do("wait 1"));
		Assert.True(bike.angularVelocity.z < 0);
		Do("up Right");
		Assert.False(player.leftORrightPressed);
		double clock = Motorcycle_Controller.time;
		Do("click Pause", "wait 1");
		// While paused, the race clock is expected not to move.
		Assert.Equal(clock, Motorcycle_Controller.time);
		// Hitting the ground ends the race soon after Resume, so only a small gain is allowed on
		// the clock over the one-second wait.
		Do("wait 0.5", "click Resume", "hit Ground", "wait 1");
		Assert.InRange(Motorcycle_Controller.time - clock, 0.01, 0.1);
	}

	[Fact]
	public void PauseTogglesWithDebounceNotInTheCountdownAndOnBackground()
	{
		Do("click Course", "click City", "click City_01");
		// A toggle during the countdown is expected to leave the Countdown menu in place.
		Menus.TogglePause();
		Assert.Contains("menu Countdown", Do());
		Do("wait 4");
		Assert.Contains("menu Pause | paused | time scale 0", Do("click Pause"));
		// A second Pause click straight away is not expected to unpause; it shows the pause panel,
		// which offers Resume.
		Assert.Contains("LoseMenu: [Retry] [Menu] [Resume]", Do("click Pause"));
		Assert.Contains("menu none | time scale 1", Do("wait 0.5", "click Resume"));
		Assert.Contains("menu Pause | paused", Do("background"));
	}

	[Fact]
	public void FinishRatesTheTimeAndShowsTheWinMenuThenTheMenusShowTheResult()
	{
		Race();
		string screen = Do("wait 1", "hit Finish");
		// After the finish the bike is out of control, so the ground hit and doCrash that follow
		// are expected to cause no crash.
		Assert.False(Motorcycle_Controller.isControllable);
		Assert.Contains("menu none", screen);
		Do("hit Ground", "send Body doCrash");
		Assert.False(Motorcycle_Controller.crash);
		screen = Do("wait 1");
		string time = Motorcycle_Controller.time.ToString("F2");
		Assert.Contains("WinMenu: Time \"Time: " + time + "\" Star1=star Star2=star Star3=star [Retry] [Menu] [Next]", screen);
		Assert.Equal(3, PlayerPrefs.GetInt("starsCity_01"));
		Assert.Contains("CityStars \"3/36\"", Do("click Menu"));
		Assert.Contains("[City_01: 3 stars, 3 icons]", Do("click City"));
	}

	[Fact]
	public void FinishOfAnExtremeLevelShowsItsBestTime()
	{
		Do("wait 0.3", "click Extreme", "click Play", "wait 4", "hit Finish", "wait 1");
		// The cast to float makes the expected text match how a float prints, not a double.
		string best = "best time: " + ((float)Motorcycle_Controller.time).ToString();
		Assert.Contains(best, Do("click Menu", "key Escape", "click Extreme"));
	}

	[Fact]
	public void CrashShowsTheLoseMenuOnceWithSoundsAtTheSettingsVolume()
	{
		Race();
		// A hazard hit alone is not expected to crash the bike; a ground hit is.
		Assert.DoesNotContain("crashed", Do("hit Hazard"));
		Settings.volume = 0.5f;
		string screen = Do("hit Ground");
		Assert.Contains("crashed", screen);
		Assert.Contains("heard bones crack at volume 0.5\nheard hit at volume 0.5\nheard crowd ooh at volume 0.5", screen);
		Assert.Contains("menu Lose", Do("wait 1"));
		Assert.Contains("LoseMenu: [Retry] [Menu]\n", Do());
		// After the crash, a further ground hit is expected to play no sound and the finish is
		// expected to leave the lose menu up.
		Assert.DoesNotContain("heard", Do("hit Ground"));
		Assert.Contains("menu Lose", Do("hit Finish", "wait 1.5"));
	}

	[Fact]
	public void CheckpointIsSavedAndRestoredUntilARaceStartsFromTheMenus()
	{
		Race();
		Do("wait 1", "hit Checkpoint");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("loadCheckPoint"));
		// Worked numbers: the bike starts at y 1, and reloading after the checkpoint puts it at y
		// 2 with the clock at the checkpoint time.
		Assert.Contains("bike (0.00, 2.00, 0.00)", Do("load City_01"));
		Assert.InRange(BodyTrigger.checkPointTime, 1, 5);
		Assert.Equal(BodyTrigger.checkPointTime, (float)Motorcycle_Controller.time);
		Do("wait 4", "click Pause", "click Menu", "click City", "click City_01");
		// Starting the level from the menus is expected to reset the clock and score and to put
		// the bike back at the start.
		Assert.Contains("clock 0.00 | score 0", Do());
		Assert.Contains("bike (0.00, 1.00, 0.00)", Do());
	}

	[Fact]
	public void WinMenuRetriesGoesToCourseSelectAndToTheNextLevel()
	{
		Race();
		Assert.Contains("scene City_01 | menu Countdown", Do("hit Finish", "wait 1", "click Retry"));
		Assert.Contains("clock 0.00", Do());
		// "Next" after finishing City_01 is expected to open City_02.
		Assert.Contains("scene City_02 | menu Countdown", Do("wait 4", "hit Finish", "wait 1", "click Next"));
		Assert.Contains("clock 0.00", Do());
		Assert.Contains("scene Menu | menu CourseSelect", Do("wait 4", "hit Finish", "wait 1", "click Menu"));
		Assert.Contains("CourseSelect: ", Do());
	}
}
