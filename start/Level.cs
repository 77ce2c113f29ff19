// Builds a level's GameObjects in code, as the level's scene would hold them (no scene files
// exist here): the object named LevelHandler with its scripts, panels, player, gun and texts, and
// the people in it. Objects stay inactive until they are activated, as in a scene load.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Level
{
	public GameObject handler, hud, completePanel, failedPanel, player, eye, gun;
	public GameObject[] stars = new GameObject[5];
	public LevelHandler levelHandler;
	public ScoreScript score;
	public SoundPlayerScript sound;
	public timerScript timer;
	public Text nameText, objectiveText, titleText, reasonText, distanceText, starsText;
	public Image picture;

	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.SetActive (active);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	public static GameObject Make (string name, Vector3 position, string tag = "Untagged", bool active = true)
	{
		GameObject go = Make (name, null, tag, active);
		go.transform.position = position;
		return go;
	}

	static Text Label (string name, GameObject parent) => Make (name, parent).AddComponent<Text> ();
	static AudioClip Clip (string name) => new AudioClip { name = name };

	public Level (string targetTag, float roundTime = 60f)
	{
		handler = Make ("LevelHandler", null, "Untagged", false);
		GameObject canvas = Make ("Canvas");
		hud = Make ("HUD", canvas);
		nameText = Label ("TargetName", hud);
		objectiveText = Label ("Objective", hud);
		titleText = Label ("Title", hud);
		distanceText = Label ("Distance", hud);
		picture = Make ("TargetPicture", hud).AddComponent<Image> ();
		completePanel = Make ("MissionCompletePanel", canvas, "Untagged", false);
		starsText = Label ("TotalStars", completePanel);
		for (int i = 0; i < stars.Length; i++)
			stars[i] = Make ("Star" + (i + 1), completePanel, "Untagged", false);
		failedPanel = Make ("FailedPanel", canvas, "Untagged", false);
		reasonText = Label ("ReasonOfFailure", failedPanel);

		player = Make ("Player");
		player.AddComponent<FPSController> ();
		player.AddComponent<FPSInputController> ();
		eye = Make ("MainCamera", player, "MainCamera");
		eye.transform.localPosition = new Vector3 (0f, 1.6f, 0f);
		eye.AddComponent<Camera> ();
		eye.AddComponent<AudioSource> ();
		gun = Make ("Sniper", eye, "myGuns");
		gun.AddComponent<Gun> ();

		levelHandler = handler.AddComponent<LevelHandler> ();
		levelHandler.HudPanel = hud;
		levelHandler.MissionCompletePanel = completePanel;
		levelHandler.FailedPanel = failedPanel;
		levelHandler.player = player;
		levelHandler.gunView = gun;
		levelHandler.myAllWeapons = new[] { gun };
		levelHandler.reasonOfFailureText = reasonText;
		levelHandler.distance_Enemy = distanceText;
		score = handler.AddComponent<ScoreScript> ();
		score.TargetTag = targetTag;
		score.needToKill = 1;
		score.current_sceneNumber = ScoreScript.Current_Scene.levelOne;
		score.allStars = stars;
		score.totalStarsText = starsText;
		sound = handler.AddComponent<SoundPlayerScript> ();
		sound.listnerr = eye;
		sound.EnemyDeathSound = new[] { Clip ("enemy death 1"), Clip ("enemy death 2") };
		sound.DeathSoundPlayer = Clip ("player death");
		sound.missionComplete = Clip ("mission complete");
		sound.failedSound = Clip ("mission failed");
		timer = handler.AddComponent<timerScript> ();
		timer.RoundTime = roundTime;
	}

	/// <summary>The scene is built: the level comes alive.</summary>
	public void Start () => handler.SetActive (true);

	public static void AddPoints (string tag, params Vector3[] positions)
	{
		foreach (Vector3 p in positions)
			Make (tag, p, tag);
	}

	/// <summary>
	/// A walking person, inactive until shown: the root tagged as given, with its agent and
	/// animator; a model that patrols the points tagged pointsTag and, after the shot, runs for
	/// exit (EscapePlan); and a body that takes the hit.
	/// </summary>
	public static GameObject AddPerson (string tag, Vector3 position, string pointsTag, GameObject exit)
	{
		GameObject root = Make ("Person", position, tag, false);
		root.AddComponent<NavMeshAgent> ();
		root.AddComponent<Animator> ();
		GameObject model = Make ("Model", root);
		model.AddComponent<Animator> ();
		EnemyBehavior ai = model.AddComponent<EnemyBehavior> ();
		ai.enemy_Type = EnemyBehavior.EnemyType.WalkingEnemy;
		ai.speed = 1.5f;
		ai.PointsTag = pointsTag;
		ai.animatorObj = model;
		ai.scriptToEnable = "EscapePlan";
		ai.thisScript = "EnemyBehavior";
		EscapePlan escape = model.AddComponent<EscapePlan> ();
		escape.enabled = false;
		escape.speed = 4f;
		escape.destinationPoint = exit;
		escape.animatorObj = model;
		GameObject body = Make ("Body", root);
		body.transform.localPosition = new Vector3 (0f, 1.2f, 0f);
		body.AddComponent<SphereCollider> ().radius = 0.4f;
		body.AddComponent<Hit_body_withOutNavmesh> ().rootObj = root;
		return root;
	}

	/// <summary>The player's shot at a person's body, as the kit fires it.</summary>
	public void ShootAt (GameObject person)
	{
		Vector3 body = person.GetComponentsInChildren<SphereCollider> ()[0].transform.position;
		gun.GetComponent<Gun> ().Fire (new Ray (eye.transform.position, body - eye.transform.position));
	}
}
