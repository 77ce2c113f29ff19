// Plays one level as its scene would hold it, doing the host's part: builds the level, runs the
// stand-in engine's frames and plays the player's shot. Usage: dotnet run --project start [level]
// (the saved "SelectedLevel", as the menu would save it; 1 when not given).
using System;
using UnityEngine;

PlayerPrefs.SetInt ("SelectedLevel", args.Length > 0 ? int.Parse (args[0]) : 1);

Level level = new Level ("Target");
Level.AddPoints ("Patrol", new Vector3 (-4f, 0f, 30f), new Vector3 (4f, 0f, 30f), new Vector3 (0f, 0f, 36f));
GameObject exit = Level.Make ("Exit", new Vector3 (30f, 0f, 40f));
GameObject target = Level.AddPerson ("Target", new Vector3 (0f, 0f, 33f), "Patrol", exit);
Sprite photo = new Sprite { name = "target photo" };

// The level's two scripts, off until ModeSelector enables the saved level's one.
Lvl5_mode2 mode2 = level.handler.AddComponent<Lvl5_mode2> ();
mode2.enabled = false;
mode2.lvlData = target;
mode2.targetPicContainer = level.picture;
mode2.targetPic = photo;
mode2.targetName = "Marco Vell";
mode2.nameContainer = level.nameText;
mode2.ObjectiveDescription = "He meets his buyer in the square. One shot, one kill.";
mode2.objectiveContainerText = level.objectiveText;
mode2.titleString = "Contract 2: The Buyer";
mode2.titleDesctionTextl = level.titleText;
TargetBriefingLevel briefing = level.handler.AddComponent<TargetBriefingLevel> ();
briefing.enabled = false;
briefing.target = target;
briefing.targetPicContainer = level.picture;
briefing.targetPic = photo;
briefing.targetName = "Marco Vell";
briefing.nameContainer = level.nameText;
briefing.ObjectiveDescription = "He walks the courtyard. Take him down before the time runs out.";
briefing.objectiveContainerText = level.objectiveText;
level.handler.AddComponent<ModeSelector> ().allClassesName = new[] { "Lvl5_mode2", "TargetBriefingLevel" };
level.Start ();

Console.WriteLine ($"Briefing: {level.titleText.text ?? "Contract"}, target {level.nameText.text} ({level.picture.sprite}): {level.objectiveText.text}");
Console.WriteLine ($"Round time: {level.timer.RoundTime} s");
Host.Run (3f);
Console.WriteLine ("The player fires at " + level.nameText.text);
level.ShootAt (target);
Console.WriteLine ($"Distance: {level.distanceText.text}, kills: {level.score.totalNumberOfKilled}");

string seen = "";
while (Time.time < 16f) {
	Host.Step (0.02f);
	int shown = Array.FindAll (level.stars, s => s.activeSelf).Length;
	string now = $"HUD {(level.hud.activeSelf ? "on" : "off")}, {(level.completePanel.activeSelf ? "mission complete panel" : level.failedPanel.activeSelf ? "failed panel" : "no panel")}, stars {shown}";
	if (now != seen)
		Console.WriteLine ($"{Time.time:F1} s: {now}");
	seen = now;
}
Console.WriteLine ($"Saved: NoOfLevelsClearedForModeOne {PlayerPrefs.GetInt ("NoOfLevelsClearedForModeOne")}, TotalStars {PlayerPrefs.GetInt ("TotalStars")}, TotalPlayed {PlayerPrefs.GetInt ("TotalPlayed")}");
