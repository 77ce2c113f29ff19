/*
 * Checks how a round ends: a timeout failure, a win by killing the target, the stars and saved
 * progress, the level-two police-car rule, ad rotation and sounds. Tests start a level, optionally
 * shoot a target placed by the Target helper, run the clock, and read panels, PlayerPrefs and
 * Output. The paired Host.Run calls bracket when each panel and sound appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : World
{
	static Level Started (float roundTime = 60f)
	{
		Level level = new Level ("Target", roundTime);
		level.Start ();
		return level;
	}

	static GameObject Target (Level level)
	{
		Level.AddPoints ("Patrol", At (0f, 33f));
		// The target stands on its only patrol point, at distance 33, and one frame lets its
		// scripts start before it is shot.
		GameObject target = Level.AddPerson ("Target", At (0f, 33f), "Patrol", Make ("Exit"));
		target.SetActive (true);
		Host.Step ();
		return target;
	}

	static int StarsShown (Level level) => level.stars.Count (s => s.activeSelf);

	[Fact]
	public void RunningOutOfTimeFailsTheMissionAndShowsTheFailedPanel ()
	{
		Level level = Started (3f);
		// The 40° turn gives the end-of-round code a rotation to undo, which the forward x of 0
		// checks later.
		level.player.transform.Rotate (0f, 40f, 0f);
		Host.Run (2.9f);
		Assert.False (level.score.isMissionFailed);
		Host.Run (0.2f);
		Assert.True (level.score.isMissionFailed);
		Host.Run (3.7f);
		Assert.Equal (0f, (level.player.transform.rotation * Vector3.forward).x, 3);
		Assert.False (level.hud.activeSelf);
		Assert.False (level.player.GetComponent<FPSInputController> ().enabled);
		Assert.False (level.gun.GetComponent<Gun> ().enabled);
		Assert.Contains ("Sound: player death", Output);
		Assert.False (level.failedPanel.activeSelf);
		Host.Run (0.2f);
		// With the 3 s timeout, the failed panel appears between 6.8 s and 7.0 s.
		Assert.True (level.failedPanel.activeSelf);
		Assert.Contains ("Sound: mission failed", Output);
	}

	[Fact]
	public void KillingTheTargetWinsWithStarsForTheTimeAndSavesProgress ()
	{
		Level level = Started ();
		level.player.transform.Rotate (0f, 40f, 0f);
		level.ShootAt (Target (level));
		Host.Run (9f);
		Assert.Equal (0f, (level.player.transform.rotation * Vector3.forward).x, 3);
		Assert.False (level.hud.activeSelf);
		Assert.False (level.gun.GetComponent<Gun> ().enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("NoOfLevelsClearedForModeOne"));
		Assert.False (level.completePanel.activeSelf);
		Host.Run (1.1f);
		Assert.True (level.completePanel.activeSelf);
		Assert.Contains ("Sound: mission complete", Output);
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalStars"));
		// The stars appear one at a time: one is shown right after the panel, and all five 4.5 s
		// later.
		Assert.Equal (1, StarsShown (level));
		Host.Run (4.5f);
		Assert.Equal (5, StarsShown (level));
		Assert.Contains ("Ad shown: AdMob", Output);
	}

	[Theory]
	[InlineData (60f, 23.98f, 13)]
	[InlineData (90f, 61f, 10)]
	public void ALaterWinGivesFewerStarsAddsThemAndNeverLowersTheUnlock (float roundTime, float shotAt, int totalStars)
	{
		PlayerPrefs.SetInt ("TotalStars", 10);
		PlayerPrefs.SetInt ("NoOfLevelsClearedForModeOne", 5);
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		Level level = Started (roundTime);
		GameObject target = Target (level);
		Host.Run (shotAt);
		level.ShootAt (target);
		Host.Run (10f);
		Assert.True (level.completePanel.activeSelf);
		// Starting from 10 stars, a shot at about 24 s of 60 adds 3, and a shot at 61 s of 90 adds
		// none.
		Assert.Equal (totalStars, PlayerPrefs.GetInt ("TotalStars"));
		// Saved progress was 5 while level 3 was played, so a win there leaves it at 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("NoOfLevelsClearedForModeOne"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void LevelTwoWinsOnlyWithThePoliceCarShownAndFailsWithNoTargetsLeft (bool policeShown)
	{
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		Level level = new Level ("Target");
		level.score.current_sceneNumber = ScoreScript.Current_Scene.levelTwo;
		level.score.policeCar = Make ("PoliceCar", null, "Untagged", policeShown);
		level.Start ();
		level.ShootAt (Target (level));
		Host.Run (12f);
		Assert.Equal (policeShown, level.completePanel.activeSelf);
		Assert.Equal (!policeShown, level.failedPanel.activeSelf);
		// Without the police car the round fails, and no stars are stored.
		Assert.Equal (policeShown ? 5 : 0, PlayerPrefs.GetInt ("TotalStars"));
	}

	[Fact]
	public void EveryFourthPlayShowsAUnityAdAndTheOthersAdMob ()
	{
		PlayerPrefs.SetInt ("TotalPlayed", 3);
		Started (1f);
		Host.Run (8f);
		Assert.Contains ("Ad shown: AdMob", Output);
		Assert.Equal (4, PlayerPrefs.GetInt ("TotalPlayed"));
		// PlayerPrefs outlive the reset, since the count goes on from 4 to 5.
		Host.Reset ();
		Started (1f);
		Host.Run (7.8f);
		Assert.DoesNotContain ("Unity Ads", Output);
		Host.Run (0.2f);
		// The fourth play's Unity ad appears between 7.8 s and 8.0 s.
		Assert.Contains ("Ad shown: Unity Ads", Output);
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalPlayed"));
	}

	[Fact]
	public void SoundsPlayOnTheListenersAudioSource ()
	{
		Level level = Started ();
		level.sound.PlayMyDeathSound ();
		level.sound.Play_Mission_FailedSound ();
		level.sound.PlayEnemyDeathSound ();
		// The enemy death sound is one of two, numbered 1 or 2.
		Assert.Matches ("^Sound: player death\r?\nSound: mission failed\r?\nSound: enemy death [12]\r?\n$", Output);
	}
}
