/*
 * Drives the enemy, animal and prop scripts through scripted time and checks their movement, alarm
 * hand-over, mission failure and kill scoring. Each test builds its scene with World helpers and
 * activates the roots so the scripts start. It then advances the clock with Host.Step for single
 * frames or Host.Run for seconds, firing a shot in between where a script must react to one. The
 * Enemy helper gives the alarm scripts one shared layout, so scriptToEnable can name the disabled
 * LevelNine on the model child as the script to hand over to. Pairs of asserts taken just before
 * and just after a time bound pin down when a change happens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : World
{
	/// <summary>
	/// Builds the level with the given tag as the one to kill and starts it before any enemy is
	/// added.
	/// </summary>
	static Level Started (string targetTag = "Target")
	{
		Level level = new Level (targetTag);
		level.Start ();
		return level;
	}

	/// <summary>
	/// The exit object at (30, 40) is handed to the person along with the "Patrol" points tag;
	/// element 0 is the first EnemyBehavior in own-components-first order.
	/// </summary>
	static GameObject Person (string tag, Vector3 at, EnemyBehavior.EnemyType type = EnemyBehavior.EnemyType.WalkingEnemy)
	{
		GameObject person = Level.AddPerson (tag, at, "Patrol", Make ("Exit", At (30f, 40f)));
		person.GetComponentsInChildren<EnemyBehavior> ()[0].enemy_Type = type;
		person.SetActive (true);
		return person;
	}

	/// <summary>
	/// The ray goes straight up from the origin, and its callers check only how the scripts react
	/// after a shot, never a hit.
	/// </summary>
	static void Shot () => Make ("Gun").AddComponent<Gun> ().Fire (new Ray (Vector3.zero, Vector3.up));

	/// <summary>An inactive root with an agent and a model child holding T and a disabled attack script.</summary>
	static (GameObject, GameObject, T) Enemy<T> (string tag, Vector3 at) where T : MonoBehaviour, new()
	{
		GameObject root = Make ("Enemy", at, tag, false);
		root.AddComponent<NavMeshAgent> ();
		GameObject model = Make ("Model", root);
		model.AddComponent<Animator> ();
		model.AddComponent<Animation> ();
		// This disabled LevelNine is what scriptToEnable points at, so its enabled flag shows
		// whether the hand-over took place.
		model.AddComponent<LevelNine> ().enabled = false;
		return (root, model, model.AddComponent<T> ());
	}

	[Fact]
	public void WalkingEnemyPatrolsIdleOneStandsAndBothHandOverAfterTheShot ()
	{
		Started ();
		Level.AddPoints ("Patrol", At (0f, 20f));
		GameObject walker = Person ("Target", At (0f, 30f));
		GameObject idle = Person ("Target", At (5f, 30f), EnemyBehavior.EnemyType.IdleEnemy);
		Host.Run (1f);
		// Starting at z 30 and heading for the patrol point at z 20, the walker must be near z
		// 28.5 after one second, which is 1.5 units covered, while the idle one stays at exactly
		// 30.
		Assert.Equal (28.5f, walker.transform.position.z, 1);
		Assert.Equal (30f, idle.transform.position.z);
		Shot ();
		// A wait of 1.1 s covers the hand-over delay, which the third test brackets between 0.9
		// and 1.1 s after the shot.
		Host.Run (1.1f);
		foreach (GameObject person in new[] { walker, idle }) {
			Assert.False (person.GetComponentsInChildren<EnemyBehavior> ()[0].enabled);
			Assert.True (person.GetComponentsInChildren<EscapePlan> ()[0].enabled);
			// Index 1 takes the second Animator in the stub's order, which lists an object's own
			// components first and then each active child in turn.
			Assert.True (person.GetComponentsInChildren<Animator> ()[1].GetBool ("isAttack"));
		}
	}

	[Fact]
	public void AttackingEnemiesHandOverOnTheirFirstFrame ()
	{
		Started ();
		(GameObject root, GameObject model, EnemyBehavior enemy) = Enemy<EnemyBehavior> ("Target", At (0f, 10f));
		enemy.enemy_Type = EnemyBehavior.EnemyType.AttackingEnemy;
		enemy.scriptToEnable = "LevelNine";
		enemy.thisScript = "EnemyBehavior";
		(GameObject root8, GameObject model8, Lvl8_EnemyAI enemy8) = Enemy<Lvl8_EnemyAI> ("Target", At (5f, 10f));
		enemy8.enemy_Type = Lvl8_EnemyAI.EnemyType.AttackingEnemy;
		enemy8.scriptToEnable = "LevelNine";
		enemy8.thisScript = "Lvl8_EnemyAI";
		(GameObject rootF, GameObject _, Target_female_behavior female) = Enemy<Target_female_behavior> ("Target", At (-5f, 10f));
		female.enemy_Type = Target_female_behavior.EnemyType.AttackingEnemy;
		root.SetActive (true);
		root8.SetActive (true);
		rootF.SetActive (true);
		// Two frames are stepped and no shot is fired, so only the AttackingEnemy type can cause
		// the hand-over checked below.
		Host.Step ();
		Host.Step ();
		Assert.False (enemy.enabled);
		Assert.True (model.GetComponent<LevelNine> ().enabled);
		Assert.False (enemy8.enabled);
		// The female script has no scriptToEnable set, so only its own disabling is checked.
		Assert.False (female.enabled);
		Assert.True (model8.GetComponent<LevelNine> ().enabled);
	}

	[Fact]
	public void OtherAlarmScriptsHandOverAfterTheShotAndTheirWait ()
	{
		Started ();
		Level.AddPoints ("Patrol", At (0f, 20f), At (10f, 20f));
		(GameObject root8, GameObject model8, Lvl8_EnemyAI enemy8) = Enemy<Lvl8_EnemyAI> ("Target", At (0f, 30f));
		enemy8.enemy_Type = Lvl8_EnemyAI.EnemyType.WalkingEnemy;
		enemy8.speed = 2f;
		enemy8.PointsTag = "Patrol";
		enemy8.animatorObj = model8;
		enemy8.scriptToEnable = "LevelNine";
		enemy8.thisScript = "Lvl8_EnemyAI";
		(GameObject dino, GameObject dinoModel, WalkRandom walk) = Enemy<WalkRandom> ("Dino", At (5f, 30f));
		walk.animalType = WalkRandom.AnimalType.WalkingAnimal;
		walk.speed = 2f;
		walk.PointsTag = "Patrol";
		walk.animatorObj = dinoModel;
		walk.walkAnimationName = "walk";
		walk.scriptToEnable = "LevelNine";
		(GameObject guard, GameObject guardModel, GuardsAI guardAI) = Enemy<GuardsAI> ("Guard", At (9f, 30f));
		guardAI.rootObj = guardModel;
		guardAI.my_tag = "Untagged";
		guardAI.scriptToEnable = "LevelNine";
		foreach (GameObject root in new[] { root8, dino, guard })
			root.SetActive (true);
		Host.Run (1f);
		// Both started at z 30 and head for patrol points at z 20, so going below 29 within a
		// second shows each has begun walking.
		Assert.True (root8.transform.position.z < 29f && dino.transform.position.z < 29f);
		Assert.True (dinoModel.GetComponent<Animation> ().IsPlaying ("walk"));
		Shot ();
		// Enabled at 0.9 s and disabled at 1.1 s after the shot brackets the wait before the
		// hand-over.
		Host.Run (0.9f);
		Assert.True (enemy8.enabled && walk.enabled && guardAI.enabled);
		Host.Run (0.2f);
		Assert.False (enemy8.enabled || walk.enabled || guardAI.enabled);
		Assert.True (model8.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.All (new[] { model8, dinoModel, guardModel }, m => Assert.True (m.GetComponent<LevelNine> ().enabled));
	}

	[Fact]
	public void BossWalksToTheMeetingStopsThereAndRunsAfterTheShot ()
	{
		// No level is started here; the boss only needs the meeting point, found by its "Meeting"
		// tag.
		Make ("Meeting", At (0f, 10f), "Meeting");
		(GameObject boss, GameObject model, BossAI ai) = Enemy<BossAI> ("Boss", At (0f, 20f));
		ai.speed = 2f;
		ai.runSpeed = 6f;
		ai.PointsTag = "Meeting";
		ai.myTag = "Boss";
		ai.finalDestination = Make ("Car", At (20f, 10f));
		boss.SetActive (true);
		Animator anim = model.GetComponent<Animator> ();
		// The assert runs before any frame, so walking is already set by activation itself.
		Assert.True (anim.GetBool ("isWalk"));
		Host.Run (4f);
		Assert.True (anim.GetBool ("isStartMeeting"));
		// From z 20 at speed 2 the boss would reach z 12 in 4 s if it never stopped, so ending
		// near 13 shows it halted about 3 units short of the point at z 10.
		Assert.Equal (13f, boss.transform.position.z, 1);
		Shot ();
		Host.Run (1.5f);
		Assert.True (anim.GetBool ("isAttack"));
		Assert.Equal (6f, boss.GetComponent<NavMeshAgent> ().speed);
		// The agent now moves at runSpeed, and an x past 2 shows it has turned toward the car at x
		// 20.
		Assert.True (boss.transform.position.x > 2f);
	}

	[Fact]
	public void MeetingManWalksToItsTargetStopsAndHandsOverAfterTheShot ()
	{
		(GameObject man, GameObject model, MaleEnemy_level2AI ai) = Enemy<MaleEnemy_level2AI> ("Man", At (0f, 0f));
		ai.myTag = "Man";
		ai.target = Make ("Boss", At (0f, 10f));
		ai.minimumDistance = 2f;
		ai.enemy_type = MaleEnemy_level2AI.EnemyType.WalkingEnemy;
		ai.runSpeed = 5f;
		ai.finalDestination = Make ("Car", At (20f, 0f));
		ai.scriptToEnable = "LevelNine";
		man.SetActive (true);
		Host.Run (3f);
		// The man starts at z 0 and the target stands at z 10; with minimumDistance 2 it stops
		// near z 8, compared here to whole units.
		Assert.Equal (8f, model.transform.position.z, 0);
		Shot ();
		Host.Run (1.1f);
		Assert.False (ai.enabled);
		Assert.True (model.GetComponent<LevelNine> ().enabled);
		Assert.True (model.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.Equal (5f, man.GetComponent<NavMeshAgent> ().speed);
	}

	[Fact]
	public void EscapeFailsTheMissionWithItsReason ()
	{
		Level level = Started ();
		Make ("EscapePoint", At (0f, 8f), "EscapePoint");
		(GameObject runner, GameObject model, EscapingAI ai) = Enemy<EscapingAI> ("Target", At (0f, 0f));
		ai.speed = 4f;
		ai.PointsTag = "EscapePoint";
		ai.animatorObj = model;
		ai.escapingAnimationName = "run";
		ai.msg = "The target got away";
		runner.SetActive (true);
		// The escape point is 8 units away and the speed is 4, so the arrival at about 2 s falls
		// between the checks at 1.9 s and 2.1 s.
		Host.Run (1.9f);
		Assert.False (level.score.isMissionFailed);
		Host.Run (0.2f);
		Assert.True (level.score.isMissionFailed);
		Assert.Equal ("The target got away", level.reasonText.text);
		// The failed panel appears only after a further delay, so the extra 5 s wait is needed
		// before it is checked.
		Host.Run (5f);
		Assert.True (level.failedPanel.activeSelf);
	}

	[Fact]
	public void DinoFailsTheMissionAfterALapAndStopsOnceKilled ()
	{
		Level level = Started ();
		GameObject[] way = { Make ("W1", At (0f, 4f)), Make ("W2", At (4f, 4f)) };
		// A local builder, so both dinos share one waypoint array and the same speed.
		PathFinderDinoSelection Dino (Vector3 at)
		{
			GameObject root = Make ("Dino", at, "Dino", false);
			root.AddComponent<Animator> ();
			PathFinderDinoSelection path = root.AddComponent<PathFinderDinoSelection> ();
			path.wayPoints = way;
			path.moveSpeed = 4f;
			path.my_tag = "Dino";
			path.rootObj = root;
			root.SetActive (true);
			return path;
		}
		PathFinderDinoSelection runner = Dino (At (0f, 0f)), killed = Dino (At (-5f, 0f));
		// Clearing the root tag away from my_tag "Dino" is what marks this dino as killed.
		killed.tag = "Untagged";
		Host.Step ();
		// The position is taken after one frame, so the check below covers only the 0.5 s that
		// follow.
		Vector3 fallen = killed.transform.position;
		Host.Run (0.5f);
		Assert.Equal (fallen, killed.transform.position);
		Assert.False (level.score.isMissionFailed);
		// The lap from (0, 0) to (0, 4) to (4, 4) is 8 units at speed 4, which takes 2 s, so it
		// ends inside this run and not in the first 0.5 s.
		Host.Run (2f);
		Assert.True (runner.GetComponent<Animator> ().GetBool ("isReached"));
		Assert.True (level.score.isMissionFailed);
	}

	[Fact]
	public void RailRiderFailsTheMissionAtTheLastNode ()
	{
		Level level = Started ();
		GameObject track = Make ("Rail", null, "Untagged", false);
		Rail rail = track.AddComponent<Rail> ();
		rail.nodes = new[] { Make ("N0", At (0f, 0f)).transform, Make ("N1", At (0f, 10f)).transform, Make ("N2", At (10f, 10f)).transform };
		GameObject rider = Make ("Rider", null, "Untagged", false);
		rider.AddComponent<Mover> ().rail = rail;
		track.SetActive (true);
		rider.SetActive (true);
		Host.Run (1.5f);
		// The track runs 10 units up and then 10 across; x near 5 at 1.5 s means 15 of 20 units
		// done, 10 a second, so the last node comes at 2 s, between the two checks.
		Assert.Equal (At (5f, 10f).x, rider.transform.position.x, 0);
		Assert.False (level.score.isMissionFailed);
		Host.Run (0.6f);
		Assert.True (level.score.isMissionFailed);
	}

	[Fact]
	public void FemaleTargetHeadsForEveryPatrolPointAndStopsOnceKilled ()
	{
		Level level = Started ();
		Level.AddPoints ("Patrol", At (-10f, 30f), At (10f, 30f));
		Target_female_behavior[] targets = Enumerable.Range (0, 6).Select (i => {
			(GameObject root, GameObject model, Target_female_behavior t) = Enemy<Target_female_behavior> ("Target", At (0f, 0f));
			t.PointsTag = "Patrol";
			t.animatorObj = model;
			t.myTag = "Target";
			t.speed = 5f;
			root.SetActive (true);
			return t;
		}).ToArray ();
		Host.Run (1f);
		// All six start at the origin; exactly two distinct destination x values show that both
		// patrol points, at x -10 and x 10, were chosen.
		Assert.Equal (2, targets.Select (t => t.transform.root.GetComponent<NavMeshAgent> ().destination.x).Distinct ().Count ());
		foreach (Target_female_behavior t in targets)
			t.transform.root.tag = "Untagged";
		Host.Run (6f);
		Assert.All (targets, t => Assert.False (t.enabled));
		Assert.False (level.score.isMissionFailed);
	}

	[Fact]
	public void ShootingTheTargetCountsAKillAndDropsTheBody ()
	{
		Level level = Started ();
		Level.AddPoints ("Patrol", At (0f, 33f));
		GameObject target = Person ("Target", At (0f, 33f));
		// One frame lets the target's scripts start before it is shot.
		Host.Step ();
		level.ShootAt (target);
		Assert.Equal (1, level.score.totalNumberOfKilled);
		Assert.Equal ("Untagged", target.tag);
		Assert.True (target.GetComponent<Animator> ().GetBool ("death1"));
		// The text shows the distance to the target, which stands 33 units out on z.
		Assert.Equal ("33m", level.distanceText.text);
		Assert.Contains ("Sound: enemy death", Output);
		// The second shot adds no kill, because the first one changed the tag away from "Target".
		level.ShootAt (target);
		Assert.Equal (1, level.score.totalNumberOfKilled);
		Assert.False (level.score.isMissionFailed);
		Host.Run (4.9f);
		// The implicit bool of Object is true until it is destroyed; the body goes between 4.9 s
		// and 5.1 s after the shot.
		Assert.True (target);
		Host.Run (0.2f);
		Assert.False (target);
	}

	[Fact]
	public void ShootingAnyoneButTheTargetFailsTheMission ()
	{
		Level level = Started ();
		Level.AddPoints ("Patrol", At (0f, 33f));
		GameObject civilian = Person ("Civilian", At (3f, 33f));
		Person ("Target", At (-3f, 33f));
		Host.Step ();
		level.ShootAt (civilian);
		Assert.Equal (0, level.score.totalNumberOfKilled);
		Assert.True (level.score.isMissionFailed);
	}

	[Fact]
	public void BadBoyHitShowsTheDeadBodyAndRemovesTheTargetAtOnce ()
	{
		Level level = Started ();
		GameObject boy = Make ("BadBoy", At (0f, 20f), "Target", false);
		GameObject body = Make ("Body", boy);
		body.AddComponent<SphereCollider> ();
		hitBody_BadBoy hit = body.AddComponent<hitBody_BadBoy> ();
		hit.rootObj = boy;
		// The dead body starts inactive; the shot on the boy activates it and destroys the boy's
		// root within one frame.
		hit.deadbody = Make ("DeadBody", At (0f, 20f), "Untagged", false);
		boy.SetActive (true);
		Host.Step ();
		level.ShootAt (boy);
		Host.Step ();
		Assert.Equal (1, level.score.totalNumberOfKilled);
		Assert.False (boy);
		Assert.True (hit.deadbody.activeSelf);
	}

	[Fact]
	public void DrumBlastKillsTheTargetsInItsRadius ()
	{
		Level level = Started ("my_target");
		GameObject drum = Make ("Drum", At (0f, 20f), "Untagged", false);
		drum.AddComponent<SphereCollider> ();
		Hit_bodyDrum hit = drum.AddComponent<Hit_bodyDrum> ();
		hit.DamagRedius = 5f;
		hit.body = Make ("DrumBody", At (0f, 20f));
		GameObject Soldier (Vector3 at)
		{
			GameObject root = Make ("Soldier", at, "my_target");
			GameObject soldierBody = Make ("Body", root);
			soldierBody.AddComponent<SphereCollider> ();
			soldierBody.AddComponent<Status> ();
			return root;
		}
		// The near soldier is about 2.2 units from the drum, inside the radius of 5; the far one
		// is about 20 units away, outside it.
		GameObject near = Soldier (At (2f, 21f)), far = Soldier (At (20f, 21f));
		drum.SetActive (true);
		Host.Step ();
		level.ShootAt (drum);
		Host.Step ();
		// Only the near soldier dies, so exactly one kill is counted.
		Assert.Equal (1, level.score.totalNumberOfKilled);
		Assert.False (near);
		Assert.True (far);
		Assert.False (drum);
		Assert.False (hit.body);
	}

	[Fact]
	public void ShotChainDropsTheBoardAlongItsPush ()
	{
		Level level = Started ();
		GameObject board = Make ("Board", new Vector3 (0f, 5f, 20f), "Untagged", false);
		Rigidbody rigid = board.AddComponent<Rigidbody> ();
		rigid.useGravity = false;
		AdFor push = board.AddComponent<AdFor> ();
		push.enabled = false;
		push.directions = new Vector3 (1f, 0f, 0f);
		push.power = 10000f;
		GameObject chain = Make ("Chain", new Vector3 (0f, 8f, 20f), "Untagged", false);
		chain.AddComponent<SphereCollider> ();
		chain.AddComponent<Zanjeer> ().board = board;
		board.SetActive (true);
		chain.SetActive (true);
		Host.Run (0.5f);
		// With gravity off and the push script disabled, the board holds at y 5 until the chain is
		// shot.
		Assert.Equal (5f, board.transform.position.y);
		level.ShootAt (chain);
		Host.Run (1f);
		Assert.False (chain);
		Assert.True (board.transform.position.y < 1f);
		// The fall below y 1 and the move past x 3 within a second show that the shot starts both
		// the drop and the push along +x.
		Assert.True (board.transform.position.x > 3f);
	}
}
