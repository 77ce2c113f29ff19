/*
 * Tests for spawner components, each run in a fresh scene set up by World. Each test lays out
 * tagged spawn points, attaches a spawner, and advances the loop with Host.Step or Host.Run. It
 * then finds the spawned objects by tag and checks their count, and for most spawners their names
 * and positions. Points and AssertDistinctPoints work as a pair: the points differ only in x and
 * yaw, so a spawn's position maps back to exactly one point.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : World
{
	/// <summary>
	/// Each point is named and tagged with the tag. It sits at x = i * 10, z = 30 with yaw i * 10,
	/// so i = 3 gives (30, 0, 30) facing 30 degrees.
	/// </summary>
	static GameObject[] Points (string tag, int count)
	{
		GameObject[] points = new GameObject[count];
		for (int i = 0; i < count; i++) {
			points[i] = Make (tag, At (i * 10f, 30f), tag);
			points[i].transform.rotation = Quaternion.Euler (0f, i * 10f, 0f);
		}
		return points;
	}

	static void AssertDistinctPoints (GameObject[] spawned, GameObject[] points, bool withRotation = false)
	{
		// All points share z, so equal x values would mean two spawns landed on the same point.
		Assert.Equal (spawned.Length, spawned.Select (s => s.transform.position.x).Distinct ().Count ());
		foreach (GameObject s in spawned) {
			// Assert.Single needs exactly one point within 0.01 of each spawn, so every spawn must
			// sit on a point.
			GameObject point = Assert.Single (points, p => Vector3.Distance (p.transform.position, s.transform.position) < 0.01f);
			if (withRotation)
				Assert.Equal (point.transform.rotation, s.transform.rotation);
		}
	}

	/// <summary>
	/// The spawner's fields are assigned after AddComponent and before Host.Step, so it must not
	/// read them at add time.
	/// </summary>
	static T Spawner<T> () where T : MonoBehaviour, new() => Make ("Spawner").AddComponent<T> ();

	[Fact]
	public void SpawnLevelOnePutsTwoAnimalsAtTwoDistinctWalkPoints ()
	{
		GameObject[] points = Points ("walkPos", 9);
		Spawner<SpawnLevelOne> ().animals = new[] { Prefab ("Deer", "Dino"), Prefab ("Boar", "Dino") };
		Host.Step ();
		GameObject[] animals = GameObject.FindGameObjectsWithTag ("Dino");
		Assert.Equal (2, animals.Length);
		AssertDistinctPoints (animals, points);
	}

	[Fact]
	public void TimedSpawnAddsOneASecondWhileFewerThanTwoAndAtMostTwoMore ()
	{
		// The nine points are only needed as walk targets, so the result is not kept.
		Points ("walkPos", 9);
		Spawner<TimedSpawnLevel> ().animals = new[] { Prefab ("Deer", "Dino") };
		Host.Step ();
		GameObject[] first = GameObject.FindGameObjectsWithTag ("Dino");
		// Two animals are expected after 1.5 s.
		Host.Run (1.5f);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Dino").Length);
		foreach (GameObject animal in first)
			Object.Destroy (animal);
		// Destroying the first batch and waiting shows the spawner refilling up to two.
		Host.Run (5f);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Dino").Length);
		Object.Destroy (GameObject.FindGameObjectsWithTag ("Dino")[0]);
		// Destroying one more and then finding a single survivor shows the spawner adds no more
		// once its extra spawns are used up.
		Host.Run (3f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Dino"));
	}

	[Fact]
	public void DinosaurSpawnsUseDistinctGenPointsAndTheirRotations ()
	{
		GameObject[] points = Points ("genPos", 9);
		// The level starts inactive so the prefabs are in place before activation, which spawns at
		// once with no step.
		GameObject level = Make ("Dinosaurs", null, "Untagged", false);
		DinosaurSpawnLevel first = level.AddComponent<DinosaurSpawnLevel> ();
		first.tirano = Prefab ("Tirano", "Dino");
		first.bronto = Prefab ("Bronto", "Dino");
		level.SetActive (true);
		GameObject[] five = GameObject.FindGameObjectsWithTag ("Dino");
		// Spawns are counted by name, so they must carry the exact prefab names.
		Assert.Equal (new[] { 3, 2 }, new[] { five.Count (d => d.name == "Tirano"), five.Count (d => d.name == "Bronto") });
		AssertDistinctPoints (five, points, true);
		foreach (GameObject d in five)
			Object.Destroy (d);
		// Destroy takes effect only at the end of a step; without this step the old five would be
		// counted again below.
		Host.Step ();

		GameObject second = Make ("Dinosaurs2", null, "Untagged", false);
		DinosaurSpawnLevel2 spawner = second.AddComponent<DinosaurSpawnLevel2> ();
		spawner.tirano = Prefab ("Tirano", "Dino");
		spawner.trianoWalk = Prefab ("TrianoWalk", "Dino");
		// The bronto objects are scene objects, not prefabs, and start inactive; activating the
		// level must switch them on.
		spawner.bronto1 = Make ("Bronto1", null, "Untagged", false);
		spawner.bronto2 = Make ("Bronto2", null, "Untagged", false);
		second.SetActive (true);
		Assert.True (spawner.bronto1.activeSelf && spawner.bronto2.activeSelf);
		GameObject[] eight = GameObject.FindGameObjectsWithTag ("Dino");
		// The untagged bronto objects are not counted, so eight tagged spawns must fill eight of
		// the nine points.
		Assert.Equal (new[] { 5, 3 }, new[] { eight.Count (d => d.name == "Tirano"), eight.Count (d => d.name == "TrianoWalk") });
		AssertDistinctPoints (eight, points, true);
	}

	[Fact]
	public void Mode11PutsCiviliansAtItsChildNodes ()
	{
		GameObject nodes = Make ("Nodes", null, "Untagged", false);
		// The three child nodes sit at x = 1, 2 and 3.
		for (int i = 1; i <= 3; i++)
			Make ("Node", nodes).transform.position = At (i, 5f);
		Mode11 mode = nodes.AddComponent<Mode11> ();
		mode.noOfCivilianNeedToGenerate = 2;
		mode.civilian = Prefab ("Civilian", "Civilian");
		nodes.SetActive (true);
		Host.Step ();
		// Tag search order is not fixed, so the x values are sorted before comparing. Two
		// civilians at x = 1 and 2 mean the first two nodes are used, in order.
		float[] xs = GameObject.FindGameObjectsWithTag ("Civilian").Select (c => c.transform.position.x).OrderBy (x => x).ToArray ();
		Assert.Equal (new[] { 1f, 2f }, xs);
	}

	[Fact]
	public void CrowdGrowsToItsCapAndRevealsTheTargetOnce ()
	{
		GameObject holder = Make ("Crowd", null, "Untagged", false);
		EnemyGenerator_lvl7 crowd = holder.AddComponent<EnemyGenerator_lvl7> ();
		crowd.civilian = new[] { Prefab ("Walker", "Civilian"), Prefab ("Runner", "Civilian") };
		// The target is tagged "Target" and starts inactive; the crowd should reveal it.
		crowd.target = Make ("Target", null, "Target", false);
		crowd.dummyTarget = Make ("Dummy");
		crowd.maximumLenght = 3;
		crowd.genPoint = Make ("Gen", At (5f, 5f));
		holder.SetActive (true);
		// Nothing should be generated within the first 1.9 s.
		Host.Run (1.9f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Civilian"));
		Host.Run (40f);
		// After 40 s more the crowd stops at maximumLenght, here 3.
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Civilian").Length);
		Assert.True (crowd.target.activeSelf);
		// A destroyed UnityEngine.Object converts to false, so this passes only if the dummy
		// target was destroyed.
		Assert.False (crowd.dummyTarget);
		Assert.All (GameObject.FindGameObjectsWithTag ("Civilian"), c => Assert.Equal (At (5f, 5f), c.transform.position));
	}
}
