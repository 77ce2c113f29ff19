/*
 * Checks the scripts that set up a level before play: the selectors that enable one level script
 * and set the round time, the briefings that fill texts and set lighting, and the lung-shot levels
 * that place an animal. Each test builds the level unstarted, adds the scripts under test to its
 * handler, and calls Start. The asserts then read the enabled flags, the timer, and the
 * RenderSettings or UI values the scripts wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSetupTests : World
{
	/// <summary>The level with two level scripts, both off, and the selector T on the LevelHandler (0: no level saved).</summary>
	static (Level, LevelNine, EmptyLevelTen, T) Selecting<T> (int savedLevel) where T : MonoBehaviour, new()
	{
		// A zero leaves SelectedLevel unsaved, which lets the selector's no-save branch be tested.
		if (savedLevel > 0)
			PlayerPrefs.SetInt ("SelectedLevel", savedLevel);
		Level level = new Level ("Target");
		LevelNine nine = level.handler.AddComponent<LevelNine> ();
		nine.enabled = false;
		EmptyLevelTen ten = level.handler.AddComponent<EmptyLevelTen> ();
		ten.enabled = false;
		return (level, nine, ten, level.handler.AddComponent<T> ());
	}

	[Theory]
	[InlineData (2, 0.3f, true, 40f)]
	[InlineData (0, 1f, false, 26f)]
	public void ModeSelectorEnablesTheSavedLevelsScriptRoundTimeAndVolume (int saved, float volume, bool first, float roundTime)
	{
		// The volume is preset to 0.5 first, so the no-save case expecting 1 shows that the
		// selector writes its own default rather than keeping the old value.
		AudioListener.volume = 0.5f;
		if (saved > 0)
			PlayerPrefs.SetFloat ("SoundValue", volume);
		(Level level, LevelNine nine, EmptyLevelTen ten, ModeSelector selector) = Selecting<ModeSelector> (saved);
		selector.allClassesName = new[] { "LevelNine", "EmptyLevelTen" };
		level.Start ();
		// Saved level 2 enables entry 0 with a 40 s round; with nothing saved it is entry 1 and 26
		// s.
		Assert.Equal (first, nine.enabled);
		Assert.Equal (!first, ten.enabled);
		Assert.Equal (roundTime, level.timer.RoundTime);
		Assert.Equal (volume, AudioListener.volume);
	}

	[Theory]
	[InlineData (10, true, 20f)]
	[InlineData (5, false, 32f)]
	public void ScriptEnablerPicksEntryOneForLevelTenAndNMinusFourOtherwise (int saved, bool tenChosen, float roundTime)
	{
		(Level level, LevelNine nine, EmptyLevelTen ten, ScriptEnabler enabler) = Selecting<ScriptEnabler> (saved);
		// Both cases land on index 1: level 10 takes entry one directly, and level 5 takes 5 - 4 =
		// 1, which is set to "LevelNine" so the two cases are told apart.
		enabler.allClassesName = new[] { "Unused", "EmptyLevelTen", "Unused", "Unused", "Unused" };
		if (!tenChosen)
			enabler.allClassesName[1] = "LevelNine";
		level.Start ();
		Assert.Equal (tenChosen, ten.enabled);
		Assert.Equal (!tenChosen, nine.enabled);
		Assert.Equal (roundTime, level.timer.RoundTime);
	}

	[Theory]
	[InlineData (3, true, 30f)]
	[InlineData (4, false, 25f)]
	public void SceneThreeSelectorPicksModeOneOnlyForItsLevel (int saved, bool modeOne, float roundTime)
	{
		(Level level, LevelNine nine, EmptyLevelTen ten, ModeSelector_Scene3 selector) = Selecting<ModeSelector_Scene3> (saved);
		// Only a saved level equal to mode1Integter, here 3, picks mode one with 30 s; level 4
		// gets mode two and 25 s.
		selector.mode1Integter = 3;
		selector.mode1ClassName = "LevelNine";
		selector.mode2ClassName = "EmptyLevelTen";
		level.Start ();
		Assert.Equal (modeOne, nine.enabled);
		Assert.Equal (!modeOne, ten.enabled);
		Assert.Equal (roundTime, level.timer.RoundTime);
	}

	[Fact]
	public void BriefingShowsTheTargetAndFillsTheTexts ()
	{
		Level level = new Level ("Target");
		GameObject target = Make ("Target", null, "Target", false);
		TargetBriefingLevel briefing = level.handler.AddComponent<TargetBriefingLevel> ();
		briefing.target = target;
		briefing.targetName = "Marco";
		briefing.nameContainer = level.nameText;
		briefing.ObjectiveDescription = "Take him down";
		briefing.objectiveContainerText = level.objectiveText;
		briefing.targetPic = new Sprite ();
		briefing.targetPicContainer = level.picture;
		level.Start ();
		// The target starts inactive, so the briefing is what shows it.
		Assert.True (target.activeSelf);
		Assert.Equal ("Marco", level.nameText.text);
		Assert.Equal ("Take him down", level.objectiveText.text);
		Assert.Same (briefing.targetPic, level.picture.sprite);
	}

	[Fact]
	public void BriefingsSetTheLightSkyboxTitleAndKillGoal ()
	{
		Level level = new Level ("Target");
		level.score.needToKill = 3;
		Lvl5_mode2 mode2 = level.handler.AddComponent<Lvl5_mode2> ();
		mode2.nameContainer = level.nameText;
		mode2.objectiveContainerText = level.objectiveText;
		mode2.targetPicContainer = level.picture;
		mode2.titleString = "Contract";
		mode2.titleDesctionTextl = level.titleText;
		SkyboxBriefingLevel sky = level.handler.AddComponent<SkyboxBriefingLevel> ();
		sky.target = Make ("Target", null, "Target", false);
		sky.n_Col = new Color (0.1f, 0.2f, 0.3f);
		sky.m_skyBox = new Material ();
		sky.nameContainer = level.nameText;
		sky.objectiveContainerText = level.objectiveText;
		sky.targetPicContainer = level.picture;
		sky.titleDescriptionText = Make ("Title2").AddComponent<Text> ();
		sky.titleDesc = "Night";
		level.Start ();
		// The kill goal was preset to 3, so reading 1 after Start shows one of the briefings sets
		// it.
		Assert.Equal (1, level.score.needToKill);
		Assert.Equal ("Contract", level.titleText.text);
		Assert.Equal (sky.n_Col, RenderSettings.ambientLight);
		Assert.Same (sky.m_skyBox, RenderSettings.skybox);
		Assert.Equal ("Night", sky.titleDescriptionText.text);
	}

	static GameObject[] LungShotScene ()
	{
		// Five points tagged "LungShot" at x 0, 10, 20, 30 and 40 give the level candidate spots.
		for (int i = 0; i < 5; i++)
			Make ("LungShot", At (i * 10f, 20f), "LungShot");
		return new[] { Prefab ("Deer", "Dino"), Prefab ("Boar", "Dino") };
	}

	[Fact]
	public void LungShotLevelSetsTheModeAndPutsOneAnimalAtALungShotPoint ()
	{
		GameObject[] animals = LungShotScene ();
		GameObject holder = Make ("Level", null, "Untagged", false);
		holder.AddComponent<LungShotLevel> ().animals = animals;
		holder.SetActive (true);
		Assert.Equal (LevelHandler.ModesName.LungShotMode, LevelHandler.modeType);
		GameObject animal = Assert.Single (GameObject.FindGameObjectsWithTag ("Dino"));
		// The animal's x is matched against the points' x values, so it must stand on one of the
		// five spots.
		Assert.Contains (GameObject.FindGameObjectsWithTag ("LungShot"), p => p.transform.position.x == animal.transform.position.x);
	}

	[Fact]
	public void FoggyLungShotLevelTurnsFogOnWithRedLightAndARandomSkybox ()
	{
		GameObject[] animals = LungShotScene ();
		GameObject holder = Make ("Level", null, "Untagged", false);
		FoggyLungShotLevel foggy = holder.AddComponent<FoggyLungShotLevel> ();
		foggy.animals = animals;
		foggy.allSkyBox = new[] { new Material (), new Material () };
		holder.SetActive (true);
		Assert.Equal (LevelHandler.ModesName.LungShotMode, LevelHandler.modeType);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Dino"));
		Assert.True (RenderSettings.fog);
		// Both colours are compared to 3 decimals on their red channel only.
		Assert.Equal (163 / 255f, RenderSettings.ambientLight.r, 3);
		Assert.Equal (1 / 255f, RenderSettings.fogColor.r, 3);
		Assert.Contains (RenderSettings.skybox, foggy.allSkyBox);
	}
}
