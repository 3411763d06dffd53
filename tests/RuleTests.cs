/*
 * Xunit tests that call LevelSettings.setStars and Score directly, with no commands, to check the
 * star thresholds, saving only a better result, and the per-course star totals.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Start
{
	[Fact]
	public void SetStarsRatesATimeByTheThresholdsAndKeepsStarsOverTheLast()
	{
		LevelSettings level = new LevelSettings { pointsForStar3 = 10, pointsForStar2 = 20, pointsForStar1 = 30 };
		// Worked numbers: 9.9 is below pointsForStar3 (10) and earns 3 stars, exactly 10 earns 2,
		// and 29.9 earns 1.
		level.setStars(9.9f);
		Assert.Equal(3, Score.stars);
		level.setStars(10);
		Assert.Equal(2, Score.stars);
		level.setStars(29.9f);
		Assert.Equal(1, Score.stars);
		level.stars = 2;
		level.setStars(30);
		Assert.Equal(2, Score.stars);
	}

	[Fact]
	public void ScoreSavesOnlyABetterResultAndTotalsPerCourse()
	{
		Score score = Score.GetInstance();
		Menus.whichCourse = Menus.WhichCourse.Track;
		Menus.currentLevel = 3;
		Score.stars = 2;
		Score.highScore = 40;
		score.updateGui();
		Score.stars = 1;
		Score.highScore = 50;
		// A worse result of 1 star in 50 is expected to leave the saved 2 stars and 40 unchanged.
		score.updateGui();
		Assert.Equal(2, PlayerPrefs.GetInt("starsTrack_03"));
		Assert.Equal(40, PlayerPrefs.GetFloat("highScoreTrack_03"));
		Score.highScore = 30;
		score.updateGui();
		Assert.Equal(30, PlayerPrefs.GetFloat("highScoreTrack_03"));

		PlayerPrefs.SetInt("starsTrack_12", 3);
		PlayerPrefs.SetInt("starsCity_01", 3);
		score.updateTotalStars();
		// Worked numbers: the course is Track, so its totals are 2 (Track_03) + 3 (Track_12) = 5,
		// and City_01 does not count.
		Assert.Equal(5, Score.totalStars);
	}
}
