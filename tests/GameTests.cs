/*
 * Drives the game scene through the Play base class: tests start the game, advance simulated time
 * with Wait, call scripts or set Input.acceleration, then assert on shown texts, active flags,
 * clone counts, audio and PlayerPrefs. Most tests wait 4.1 seconds first, because the countdown
 * test shows the car and buttons appear only after 3, 2, 1 and GO at one second each. Speed checks
 * share one relation from the speedometer test: the analog reading is twice the needle and the
 * needle is minus twice scrollspeed, so -29 reads 116 and -15 reads 60. PlayerPrefs is a static
 * dictionary, so a key set in one test is still there in the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void CountdownShows321GoThenTheCarButtonsAndTraffic()
	{
		Load("MainScene");
		Assert.Equal("3", Shown("GameCanvas/PlayPanel/Countdown"));
		Assert.False(Find("Player").activeSelf);
		Wait(1);
		Assert.Equal("2", Shown("GameCanvas/PlayPanel/Countdown"));
		Wait(1);
		Assert.Equal("1", Shown("GameCanvas/PlayPanel/Countdown"));
		Wait(1);
		Assert.Equal("GO...", Shown("GameCanvas/PlayPanel/Countdown"));
		Wait(1.1f);
		Assert.Null(Shown("GameCanvas/PlayPanel/Countdown"));
		Assert.True(Find("Player").activeSelf);
		Assert.True(Find("GameCanvas/GameButtons").activeSelf);
		// No traffic is expected right after GO, but at least one DownCar clone must exist by 9.1
		// seconds in.
		Assert.Empty(Clones("DownCar"));
		Wait(5);
		Assert.NotEmpty(Clones("DownCar"));
	}

	[Fact]
	public void TiltSteersTheCarInsideItsBounds()
	{
		Load("MainScene");
		Wait(4.1f);
		// Full tilt right and up pushes the car to the top-right bound at x 2.2, y -1. At tilt 1
		// the allowance past each bound is one step of 0.1.
		Input.acceleration = new Vector3(1, 1, 0);
		Wait(1);
		// The bounds clamp the body before each physics step moves it on, as in the engine: one step past at most.
		Assert.InRange(PlayerAt.x, 2.2f, 2.2f + 0.1f + 1e-4f);
		Assert.InRange(PlayerAt.y, -1f, -1f + 0.1f + 1e-4f);
		// At tilt -0.5 the x allowance halves to 0.05, so the overshoot scales with the tilt. Full
		// downward tilt reaches the bottom bound at y -4.
		Input.acceleration = new Vector3(-0.5f, -1, 0);
		Wait(2);
		Assert.InRange(PlayerAt.x, -2.2f - 0.05f - 1e-4f, -2.2f);
		Assert.InRange(PlayerAt.y, -4f - 0.1f - 1e-4f, -4f);
	}

	[Fact]
	public void ThrottleSpeedsUpToNear116AndCoastsBackNear60()
	{
		PlayerPrefs.SetInt("selectedSpeedo", 0);
		Load("MainScene");
		Wait(1);
		Assert.False(Road.audioSource.isPlaying);
		Road.SpeedUp();
		Assert.True(Road.audioSource.isPlaying);
		Wait(1.5f);
		Assert.False(Get<AudioSource>("Road").isPlaying);
		Assert.InRange(Road.audioSource.pitch, 0.2f, 0.4f);
		Wait(12.5f);
		Assert.True(Get<AudioSource>("Road").isPlaying);
		// After 14 seconds of throttle the reading sits near 116, which is the -29 cap times -4.
		// At 0.6 seconds after SpeedDown it is near 60, the -15 cruise speed times -4.
		Assert.InRange(int.Parse(Shown("GameCanvas/PlayPanel/A/Reading")), 112, 120);
		Road.SpeedDown();
		Wait(0.6f);
		Assert.InRange(int.Parse(Shown("GameCanvas/PlayPanel/A/Reading")), 56, 62);
		Assert.False(Road.audioSource.isPlaying);
		// The road's y must stay in [0, 10) however long it has scrolled.
		Assert.True(Road.transform.position.y >= 0 && Road.transform.position.y < 10);
	}

	[Fact]
	public void SpeedStaysUnderTheCapOnThrottleAndInTheCruiseBandOff()
	{
		Load("MainScene");
		Road.SpeedUp();
		// A speed of -35 is past the cap. It must be pulled into -30 to -28.5 within the first
		// 0.02 s frame and held there for 2 seconds; in reading terms that band is 114 to 120.
		Road.scrollspeed = -35;
		for (int i = 0; i < 100; i++)
		{
			Wait(0.02f);
			Assert.InRange(Road.scrollspeed, -30f, -28.5f);
		}
		Road.SpeedDown();
		// With the throttle off, -20 must land in -16 to -14.4 within one frame, which is a
		// reading of 57.6 to 64.
		Road.scrollspeed = -20;
		for (int i = 0; i < 100; i++)
		{
			Wait(0.02f);
			Assert.InRange(Road.scrollspeed, -16f, -14.4f);
		}
	}

	[Fact]
	public void BothSpeedometersReadTheRoadSpeed()
	{
		PlayerPrefs.SetInt("selectedSpeedo", 0);
		Load("MainScene");
		// Worked values: -15 gives needle 30, reading 60 and an angle of 30·315/115 ≈ 82.2
		// degrees. -29 gives needle 58 and reading 116, and since 116 > 88 the angle is 158.9 + 15
		// ≈ 173.9.
		foreach (float speed in new[] { -15f, -29f })
		{
			Road.scrollspeed = speed;
			Wait(0.02f);
			float needle = Road.needlePositon;
			// Precision 1 rounds both sides to one decimal place before comparing.
			Assert.Equal(-2 * speed, needle, 1);
			Assert.Equal(((int)needle * 2).ToString(), Shown("GameCanvas/PlayPanel/A/Reading"));
			Quaternion q = Find("GameCanvas/PlayPanel/A/Needle").transform.localRotation;
			// For a rotation about z only, q is (0, 0, sin θ/2, cos θ/2), so 2·atan2(z, w)
			// recovers θ. The minus sign makes a clockwise needle turn positive.
			double angle = -2 * Math.Atan2(q.z, q.w) * 180 / Math.PI;
			Assert.Equal(needle * 315 / 115 + (needle * 2 > 88 ? 15 : 0), angle, 1);
		}
		PlayerPrefs.SetInt("selectedSpeedo", 1);
		// Two frames after switching to the digital speedometer its texts are checked. For
		// example, value 58 shows 116 km/h, (int)(116/1.6) = 72 mph and a meter fill of 58/80 =
		// 0.725.
		Wait(0.04f);
		float value = Road.needlePositon;
		Assert.Equal(((int)value * 2).ToString(), Shown("GameCanvas/PlayPanel/D/Kmh"));
		Assert.Equal(((int)(value * 2 / 1.6f)).ToString(), Shown("GameCanvas/PlayPanel/D/Mph"));
		Assert.Equal(value / 80, Get<Image>("GameCanvas/PlayPanel/D/bg/Meter").fillAmount, 3);
	}

	[Fact]
	public void WavesOfCarsComeDownWeaveInTheirLanesAndLeaveTheScreen()
	{
		Load("MainScene");
		Wait(4.1f);
		while (Clones("TopCar").Count == 0) Wait(0.02f);
		GameObject top = Clones("TopCar")[0], down = Clones("DownCar")[0];
		float topY = top.transform.position.y, downY = down.transform.position.y;
		Wait(0.1f);
		// A TopCar must drop more than 1 unit in 0.1 s, while a DownCar only has to have moved
		// down. The lanes are x 1.3 to 2.2 and -2.2 to -1.3, each with 0.05 slack.
		Assert.True(top.transform.position.y < topY - 1);
		Assert.True(down.transform.position.y < downY);
		Assert.InRange(top.transform.position.x, 1.3f - 0.05f, 2.2f + 0.05f);
		float downX = down.transform.position.x;
		Wait(1.5f);
		// The TopCar is off screen and inactive within 1.6 s. The DownCar has shifted sideways in
		// its lane and is gone after another 3 s.
		Assert.False(top.activeInHierarchy);
		Assert.NotEqual(downX, down.transform.position.x);
		Assert.InRange(down.transform.position.x, -2.2f - 0.05f, -1.3f + 0.05f);
		Wait(3);
		Assert.False(down.activeInHierarchy);
	}

	[Fact]
	public void EachWaveScoresAndTheBestScoreIsKept()
	{
		// From a stored 0, the first wave's score of 2 becomes the best. A stored 50 is not
		// lowered and is shown on the game-over panel.
		PlayerPrefs.SetInt("Best_Score", 0);
		Load("MainScene");
		Wait(4.1f);
		while (Clones("DownCar").Count == 0) Wait(0.02f);
		Assert.Equal("2", Shown("GameCanvas/PlayPanel/Header/Score"));
		Assert.Equal(2, PlayerPrefs.GetInt("Best_Score"));
		PlayerPrefs.SetInt("Best_Score", 50);
		Load("MainScene");
		Wait(9.1f);
		Assert.Equal(50, PlayerPrefs.GetInt("Best_Score"));
		Assert.Equal("50", Shown("GameCanvas/GameOverPanel/Best"));
	}

	[Fact]
	public void CrashCostsHealthExplodesAndDropsTheSpeed()
	{
		// A crash at full health leaves 75, switches the health sprite and the first damage
		// visual, drops scrollspeed to -5 and clears the TopCar clones. One second later the
		// explosion clone is gone and the road sound is back.
		StartInRightLane();
		Road.SpeedUp();
		Wait(0.5f);
		Crash();
		Assert.Equal(75, Health.currentHealth);
		Assert.Equal("health 75", Get<Image>("GameCanvas/PlayPanel/Header/CarHealthImage").sprite.name);
		Assert.True(Find("Player/1st Time Accident").activeSelf);
		Assert.True(Get<AudioSource>("Player/AccidentSound").isPlaying);
		Assert.Equal(-5, Road.scrollspeed, 0);
		Assert.False(Road.audioSource.isPlaying);
		Assert.Single(Clones("Explosion"));
		Assert.Empty(Clones("TopCar"));
		Wait(1);
		Assert.Empty(Clones("Explosion"));
		Assert.True(Road.audioSource.isPlaying);
	}

	[Fact]
	public void HealthBandsPickTheSpriteAndDamageVisualsAndRepairsStopAt100()
	{
		Load("MainScene");
		Wait(4.1f);
		(string sprite, string visuals)[] bands = { ("health 75", "1"), ("health 50", "2"), ("health 25", "23"), ("health 50", "2"), ("health 75", "1"), ("health 100", "") };
		for (int i = 0; i < bands.Length; i++)
		{
			if (i < 3) Health.TakeDamage(25); else Health.Repair(25);
			Wait(0.02f);
			Assert.Equal(bands[i].sprite, Get<Image>("GameCanvas/PlayPanel/Header/CarHealthImage").sprite.name);
			// Joins 1, 2 and 3, in order, for each of the three accident objects that is active,
			// so an empty string means none is shown.
			Assert.Equal(bands[i].visuals, string.Concat(new[] { "1st", "2nd", "3rd" }.Select((n, k) => Find("Player/" + n + " Time Accident").activeSelf ? (k + 1).ToString() : "")));
		}
		// 90 + 25 would be 115, but repair caps health at 100.
		Health.currentHealth = 90;
		Health.Repair(25);
		Assert.Equal(100, Health.currentHealth);
	}

	[Fact]
	public void RepairPickupRestoresHealth()
	{
		Load("MainScene");
		Wait(4.1f);
		Health.TakeDamage(25);
		// A repair placed on the car is taken within two frames, restoring 75 to 100, playing its
		// sound and removing the clone.
		Spawn("Repair", PlayerAt);
		Wait(0.04f);
		Assert.Equal(100, Health.currentHealth);
		Assert.True(Get<AudioSource>("Player/RepairSound").isPlaying);
		Assert.Empty(Clones("Repair"));
	}

	[Fact]
	public void PickupsAreRepairsWhenHurtBoostsWhenWholeAndComeSoonerWhenHurt()
	{
		Load("MainScene");
		Wait(4.1f);
		// At health 25 the first pickup must be a repair arriving after more than 9.5 s, and the
		// next one a repair within 3 to 5.05 s. Once health is back at 100, pickups are boosts,
		// with a gap of 10 to 20.05 s.
		for (int i = 0; i < 3; i++) Health.TakeDamage(25);
		float elapsed = NextPickup("Repair", 21);
		Assert.True(elapsed > 9.5f);
		Assert.InRange(NextPickup("Repair", 6), 3f, 5.05f);
		for (int i = 0; i < 3; i++) Health.Repair(25);
		NextPickup("Boost", 6);
		Assert.InRange(NextPickup("Boost", 21), 10f, 20.05f);
	}

	/// <summary>Seconds until the next pickup appears, which must be of that kind; it is taken off the road.</summary>
	static float NextPickup(string kind, float within)
	{
		// Counts whole 0.02 s frames, so the result is a multiple of 0.02 and can pass within by
		// up to one frame.
		float waited = 0;
		while (Clones("Repair").Count + Clones("Boost").Count == 0 && waited < within)
		{
			Wait(0.02f);
			waited += 0.02f;
		}
		// Assert.Single fails unless exactly one pickup of this kind exists, so a pickup of the
		// other kind, or none in time, fails the test.
		GameObject pickup = Assert.Single(Clones(kind));
		UnityEngine.Object.Destroy(pickup);
		Wait(0.02f);
		return waited;
	}

	[Fact]
	public void BoostSpeedsUpDrainsItsSliderOver5SecondsAndProtectsTheCar()
	{
		Load("MainScene");
		Wait(4.1f);
		// A boost taken at full health turns on its sound, image, two particle objects and the
		// camera's MotionBlur, and sets scorevalue to 10.
		Spawn("Boost", PlayerAt);
		Wait(0.04f);
		Assert.True(Road.boost);
		Assert.True(Get<AudioSource>("Player/BoostSound").isPlaying);
		Assert.True(Find("GameCanvas/PlayPanel/BoostImage").activeSelf);
		Assert.True(Find("Road/BoostParticles1").activeSelf && Find("Road/BoostParticles2").activeSelf);
		Assert.True(Get<MotionBlur>("Main Camera").enabled);
		Assert.Equal(10, Get<GameController>("GameController").scorevalue);
		Input.acceleration = new Vector3(1, 0, 0);
		Wait(0.5f);
		// A crash while boosted leaves health at 100.
		Crash();
		Assert.Equal(100, Health.currentHealth);
		Input.acceleration = new Vector3(-1, 0, 0);
		Wait(0.45f);
		Input.acceleration = new Vector3(0, 0, 0);
		Wait(1.4f);
		// About 2.4 s after pickup the slider reads 0.5 to one decimal, matching a 5 s drain. At
		// about 4.8 s it is under 0.05 with the boost still on; by about 5 s the boost has ended
		// and its effects are off.
		Assert.Equal(0.5f, Get<Slider>("GameCanvas/PlayPanel/BoostImage/BoostSlider").value, 1);
		Assert.True(Road.scrollspeed < -12);
		Wait(2.4f);
		Assert.True(Road.boost);
		Assert.InRange(Get<Slider>("GameCanvas/PlayPanel/BoostImage/BoostSlider").value, 0f, 0.05f);
		Wait(0.2f);
		Assert.False(Road.boost);
		Assert.False(Find("GameCanvas/PlayPanel/BoostImage").activeSelf);
		Assert.False(Find("Road/BoostParticles1").activeSelf);
		Assert.False(Get<MotionBlur>("Main Camera").enabled);
	}

	[Fact]
	public void BoostTakenWhenHurtIsMilderAndEnds()
	{
		Load("MainScene");
		Wait(4.1f);
		Health.TakeDamage(25);
		Health.TakeDamage(25);
		Spawn("Boost", PlayerAt);
		Wait(0.04f);
		// At health 50 the boost shows BoostParticles3 and sets scorevalue to 8 instead of 10, and
		// it still ends within 5.2 s.
		Assert.True(Find("Road/BoostParticles3").activeSelf);
		Assert.Equal(8, Get<GameController>("GameController").scorevalue);
		Wait(5.2f);
		Assert.False(Road.boost);
	}

	[Fact]
	public void FourthCrashEndsTheGameWithThePanelTwoSecondsLater()
	{
		StartInRightLane();
		// Four crashes take health from 100 to 0, which at once hides the car and buttons and sets
		// the reading to 0. Five explosion clones are expected, and the game-over panel appears
		// between 1.8 and 2 s later with the same score.
		for (int i = 0; i < 4; i++) Crash();
		Assert.False(Find("Player").activeSelf);
		Assert.False(Find("GameCanvas/GameButtons").activeSelf);
		Assert.Equal(5, Clones("Explosion").Count);
		Assert.Equal("0", Shown("GameCanvas/PlayPanel/A/Reading"));
		Wait(1.8f);
		Assert.False(Find("GameCanvas/GameOverPanel").activeSelf);
		Wait(0.2f);
		Assert.True(Find("GameCanvas/GameOverPanel").activeSelf);
		Assert.Equal(Shown("GameCanvas/PlayPanel/Header/Score"), Shown("GameCanvas/GameOverPanel/Score"));
	}

	[Fact]
	public void RecordIsSavedIntoTheTopTenOnceOrCancelled()
	{
		// Seeds a full table of ten entries, with scores from 90 down to 0 in steps of 10.
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetString("name" + i, "n" + i);
			PlayerPrefs.SetInt("score" + i, 90 - 10 * i);
		}
		StartInRightLane();
		for (int i = 0; i < 4; i++) Crash();
		Wait(2);
		Get<saveRecord>("GameController").OpenSavePanel();
		// Discard must close the save panel and leave the game-over panel showing.
		Get<Cancel>("GameController").Discard();
		Assert.True(Find("GameCanvas/GameOverPanel").activeSelf);
		Assert.False(Find("GameCanvas/SavePanel").activeSelf);
		Get<saveRecord>("GameController").OpenSavePanel();
		Get<Text>("GameCanvas/SavePanel/Score").text = "45";
		Get<InputField>("GameCanvas/SavePanel/Name").text = "Ann";
		// Saving 45 inserts it at index 5 and moves 40 and below down one place. The second save,
		// as Bob, must be refused and the Save button disabled, so names 4 to 6 read n4, Ann, n5.
		Get<HighScoreList>("GameController").AddTOList();
		Get<InputField>("GameCanvas/SavePanel/Name").text = "Bob";
		Get<HighScoreList>("GameController").AddTOList();
		Assert.False(Get<Button>("GameCanvas/SavePanel/Save").interactable);
		Assert.True(Find("GameCanvas/GameOverPanel").activeSelf);
		// PlayerPrefs.GetInt gives 0 for a missing key, so the 0 at index 10 cannot tell a shifted
		// last entry from an absent one.
		Assert.Equal(new[] { 90, 80, 70, 60, 50, 45, 40, 30, 20, 10, 0 }, Enumerable.Range(0, 11).Select(i => PlayerPrefs.GetInt("score" + i)));
		Assert.Equal(new[] { "n4", "Ann", "n5" }, new[] { 4, 5, 6 }.Select(i => PlayerPrefs.GetString("name" + i)));
	}

	[Fact]
	public void RestartAndMainMenuLeaveTheGameOver()
	{
		StartInRightLane();
		for (int i = 0; i < 4; i++) Crash();
		// Restarting brings back the countdown at 3 and a score of 0, with no explosions left
		// over.
		Get<Restart>("GameController").RestartLevel();
		Wait(0.04f);
		Assert.Equal("3", Shown("GameCanvas/PlayPanel/Countdown"));
		Assert.Equal("0", Shown("GameCanvas/PlayPanel/Header/Score"));
		Assert.Empty(Clones("Explosion"));
		Get<HighScoreList>("GameController").MainMenu();
		// Scene loads take effect at the end of a frame, so a Wait runs before the active scene
		// name is read.
		Wait(0.02f);
		Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PauseStopsTheGameResumeGoesOnAndQuitReturnsToTheMenu()
	{
		Load("MainScene");
		Wait(4.1f);
		PauseManager pause = Get<PauseManager>("GameController");
		// While paused, timeScale is 0 and the road's y does not change over a full second. The
		// mixer snapshot name follows each state.
		pause.Pause();
		Vector3 road = Road.transform.position;
		Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(road.y, Road.transform.position.y);
		Assert.True(Find("GameCanvas/PausePanel").activeSelf);
		Assert.False(Find("GameCanvas/GameButtons").activeSelf);
		Assert.Equal("paused", Scenes.mixer.snapshot.name);
		pause.Resume();
		Wait(0.1f);
		Assert.NotEqual(road.y, Road.transform.position.y);
		Assert.True(Find("GameCanvas/GameButtons").activeSelf);
		Assert.Equal("unpaused", Scenes.mixer.snapshot.name);
		pause.Pause();
		pause.AreYouSureToQuit();
		Assert.True(Find("GameCanvas/QuitPanel").activeSelf);
		pause.No();
		Assert.True(Find("GameCanvas/PausePanel").activeSelf);
		pause.AreYouSureToQuit();
		// Quitting from the pause restores timeScale to 1 and the normal snapshot. timeScale is
		// static, so its value is shared by every test in the process.
		pause.Quit();
		Wait(0.02f);
		Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("normal", Scenes.mixer.snapshot.name);
	}

	[Fact]
	public void ResumeShowsTheCountdownAgainOnlyWhileItRuns()
	{
		Load("MainScene");
		// Paused at 1.5 s, mid-countdown, the text is hidden, and resuming shows it again at 2.
		// Resuming at 3.5 s, when the first test would show GO..., and at 6.5 s leaves it hidden.
		Wait(1.5f);
		PauseManager pause = Get<PauseManager>("GameController");
		pause.Pause();
		Assert.Null(Shown("GameCanvas/PlayPanel/Countdown"));
		pause.Resume();
		Assert.Equal("2", Shown("GameCanvas/PlayPanel/Countdown"));
		Wait(2);
		pause.Pause();
		pause.Resume();
		Assert.Null(Shown("GameCanvas/PlayPanel/Countdown"));
		Wait(3);
		pause.Pause();
		pause.Resume();
		Assert.Null(Shown("GameCanvas/PlayPanel/Countdown"));
	}
}
