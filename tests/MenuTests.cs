/*
 * Checks the scenes around the levels: the splash timer, the loading screen's progress and
 * next-scene choice, menu creation and button handling, and restart. Host.Reset with a number sets
 * the scene counted as loaded, which the loaders build on. Results are read from
 * Application.loadedLevel, the UI elements and the console Output.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
	[Fact]
	public void SplashLoadsSceneOneAfterTwoSeconds ()
	{
		Make ("Splash").AddComponent<SplashHandler> ();
		// The load happens between 1.9 s and 2.1 s.
		Host.Run (1.9f);
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (0.2f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("Scene loaded: Assets/Scene1.unity", Output);
	}

	static (Image, Text) LoadingScreen ()
	{
		GameObject screen = Make ("Loading", null, "Untagged", false);
		SplashScript splash = screen.AddComponent<SplashScript> ();
		splash.filler = Make ("Filler", screen).AddComponent<Image> ();
		splash.percentageLabel = Make ("Percentage", screen).AddComponent<Text> ();
		screen.SetActive (true);
		return (splash.filler, splash.percentageLabel);
	}

	[Fact]
	public void LoadingScreenShowsProgressThenLoadsTheNextScene ()
	{
		Host.Reset (2);
		(Image filler, Text label) = LoadingScreen ();
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Host.Step ();
		Host.Step ();
		// After two frames the progress reads 25 percent, both as text and as fill.
		Assert.Equal ("25", label.text);
		Assert.Equal (0.25f, filler.fillAmount);
		Host.Run (0.1f);
		// Starting from scene 2, the next scene is 3.
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void LoadingScreenTakesTheSavedSceneOnceTheMenuWasShown ()
	{
		SplashScript.isMenuShown = true;
		PlayerPrefs.SetInt ("SelectedSceneNumber", 4);
		Host.Reset (1);
		LoadingScreen ();
		Host.Run (0.2f);
		// The flag is static, so it is cleared again before the assert can fail and leak into
		// other tests.
		SplashScript.isMenuShown = false;
		// Saved scene number 4 loads scene 5.
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void MenuMakesOneMenuAndRunsTheClickedButton ()
	{
		GameObject loader = Make ("Loader", null, "Untagged", false);
		loader.AddComponent<MenuSceneLoader> ().menuUI = Prefab ("MenuUI");
		loader.SetActive (true);
		Assert.Single (System.Array.FindAll (GameObject.FindGameObjectsWithTag ("Untagged"), g => g.name == "MenuUI"));
		Example menu = loader.AddComponent<Example> ();
		foreach (string button in new[] { "Play", "Exit", "More", "Rate", "Shop" })
			menu.Clicker (Make (button));
		// Five buttons give four lines, one letter each; "Shop" prints nothing, and any "\r" is
		// dropped so the text compares the same on every platform.
		Assert.Equal ("P\nE\nM\nR\n", Output.Replace ("\r", ""));
	}

	[Fact]
	public void RestartReloadsTheFirstLoadedScene ()
	{
		Host.Reset (3);
		LevelReset restart = Make ("Restart").AddComponent<LevelReset> ();
		restart.OnPointerClick (new PointerEventData ());
		Host.Step ();
		Assert.Contains ("Scene loaded: Assets/Scene3.unity", Output);
		Assert.Equal (3, Application.loadedLevel);
		Assert.False (restart);
	}
}
