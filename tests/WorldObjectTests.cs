/*
 * Tests for single scene behaviours: driving, gliding, navigation, trigger detection, camera
 * switching, shaking, looking, orbiting and touch input. Most tests build an object inactive, add
 * the component, set its public fields and then activate it. They advance the loop by seconds and
 * check positions, enabled or active flags, or destroyed objects, which convert to false.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class WorldObjectTests : World
{
	/// <summary>
	/// Components are added to inactive objects so that nothing runs until SetActive, after the
	/// fields are set.
	/// </summary>
	static T Add<T> (GameObject inactive) where T : MonoBehaviour, new() => inactive.AddComponent<T> ();

	[Fact]
	public void CarDrivesForwardAndStopsAfterItsStopTime ()
	{
		new Level ("Target").Start ();
		GameObject car = Make ("Car", At (0f, 0f), "Car", false);
		CarAILvl2 ai = Add<CarAILvl2> (car);
		ai.rootTag = "Car";
		ai.runSpeed = 10f;
		ai.stopTime = 2f;
		car.SetActive (true);
		Host.Run (1f);
		// At 10 units/s the car is at z = 10 after one second (precision 0 rounds to whole units).
		Assert.Equal (10f, car.transform.position.z, 0);
		Host.Run (2f);
		// After three seconds in all it is at z = 20, not 30, so it stopped at stopTime = 2 s.
		Assert.Equal (20f, car.transform.position.z, 0);
	}

	[Fact]
	public void AnimalRunsAndSlowsToAStopOnceItsRootTagChanges ()
	{
		GameObject deer = Make ("Deer", At (0f, 0f), "Dino", false);
		AnimalController run = Add<AnimalController> (deer);
		run.rootTag = "Dino";
		run.runSpeed = 8f;
		deer.SetActive (true);
		Host.Run (1f);
		Assert.Equal (8f, deer.transform.position.z, 0);
		deer.tag = "Untagged";
		Host.Run (0.5f);
		// Within 0.5 s of the tag change runSpeed must reach zero.
		Assert.Equal (0f, run.runSpeed);
		// The deer may move at most 0.5 more, less than full speed would give.
		Assert.InRange (deer.transform.position.z, 8f, 8.5f);
	}

	[Fact]
	public void PlaneGlidesToItsSecondPointWaitsAndHandsOver ()
	{
		GameObject plane = Make ("Plane", At (0f, 0f), "Untagged", false);
		AiroPlaneAI ai = Add<AiroPlaneAI> (plane);
		ai.movingSpeed = 20f;
		ai.destination1 = Make ("D1", At (0f, 20f)).transform;
		ai.destination2 = Make ("D2", At (0f, 24.5f)).transform;
		ai.timeToWait = 1.5f;
		ai.scriptToEnable = "LevelNine";
		ai.thisScript = "AiroPlaneAI";
		LevelNine next = Add<LevelNine> (plane);
		next.enabled = false;
		plane.SetActive (true);
		// At 20 units/s the plane needs about 1 s to reach D1; at 1.2 s it is still running.
		Host.Run (1.2f);
		Assert.True (ai.enabled);
		Host.Run (2.5f);
		// By 3.7 s it has reached D2 near z = 24.5 and waited 1.5 s. Then it disables the
		// component named by thisScript and enables the one named by scriptToEnable.
		Assert.False (ai.enabled);
		Assert.True (next.enabled);
		Assert.InRange (plane.transform.position.z, 23.5f, 25.5f);
	}

	[Fact]
	public void TruckStopsItsTiresAndPutsTheEnemyOutTwoSecondsLater ()
	{
		GameObject truck = Make ("Truck", At (0f, 0f), "Untagged", false);
		truck.AddComponent<NavMeshAgent> ().speed = 10f;
		MoveToDestination move = Add<MoveToDestination> (truck);
		move.destination = Make ("Stop", At (0f, 20f));
		move.enemy = Prefab ("Enemy", "Enemy");
		move.genPoint = Make ("Door", At (2f, 18f));
		GameObject tire = Make ("Tire", truck);
		TireRotate rotate = Add<TireRotate> (tire);
		rotate.speed = 10f;
		truck.SetActive (true);
		Host.Run (1f);
		Assert.NotEqual (Quaternion.identity, tire.transform.localRotation);
		Host.Run (1f);
		// After two seconds the tire's rotate component is destroyed and the truck has stopped at
		// z = 18, short of the destination at 20.
		Assert.False (rotate);
		Assert.Equal (18f, truck.transform.position.z, 0);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Enemy"));
		Host.Run (2f);
		Assert.Equal (18f, truck.transform.position.z, 0);
		// Two seconds later the truck is still at z = 18 and exactly one enemy stands at the door
		// (2, 0, 18).
		Assert.Equal (At (2f, 18f), Assert.Single (GameObject.FindGameObjectsWithTag ("Enemy")).transform.position);
	}

	[Fact]
	public void BossCarDrivingIntoTheDetectorShowsThePoliceCar ()
	{
		GameObject detector = Make ("Detector", At (0f, 20f), "Untagged", false);
		SphereCollider zone = detector.AddComponent<SphereCollider> ();
		zone.isTrigger = true;
		zone.radius = 2f;
		BossDetectorWal wall = Add<BossDetectorWal> (detector);
		wall.detectionTag = "Boss";
		wall.police_car = Make ("PoliceCar", null, "Untagged", false);
		// The bike tagged Civilian sits inside the zone from the start; the police car stays
		// hidden, so it must not trigger the detector.
		Make ("Bike", At (0f, 19f), "Civilian").AddComponent<SphereCollider> ();
		GameObject car = Make ("Car", At (0f, 0f), "BossCar", false);
		car.AddComponent<SphereCollider> ();
		AnimalController drive = Add<AnimalController> (car);
		drive.rootTag = "BossCar";
		drive.runSpeed = 10f;
		detector.SetActive (true);
		car.SetActive (true);
		Host.Run (1.5f);
		// Driving at 10 units/s, the car has not reached the 2-unit zone around z = 20 by 1.5 s.
		Assert.False (wall.police_car.activeSelf);
		Host.Run (0.5f);
		Assert.True (wall.police_car.activeSelf);
		// By 2 s it has, and the detector object is destroyed after revealing the police car.
		Assert.False (detector);
	}

	[Fact]
	public void CameraSwitchNamesTheFirstAndShowsOnlyTheNextWrapping ()
	{
		GameObject[] views = { Make ("Scope"), Make ("Drone"), Make ("Satellite") };
		GameObject holder = Make ("Switch", null, "Untagged", false);
		CameraSwitch cameras = Add<CameraSwitch> (holder);
		cameras.objects = views;
		cameras.text = Make ("Label").AddComponent<Text> ();
		holder.SetActive (true);
		// On activation the label shows the first view's name.
		Assert.Equal ("Scope", cameras.text.text);
		cameras.NextCamera ();
		cameras.NextCamera ();
		Assert.Equal ("Satellite", cameras.text.text);
		// Two switches show the third view's name and leave only it active.
		Assert.Equal (new[] { false, false, true }, System.Array.ConvertAll (views, v => v.activeSelf));
		cameras.NextCamera ();
		// A third switch wraps back to the first view.
		Assert.Equal ("Scope", cameras.text.text);
		Assert.Equal (new[] { true, false, false }, System.Array.ConvertAll (views, v => v.activeSelf));
	}

	[Fact]
	public void ShakeDiesAwayLookAtFacesArrowBobsAndRotacionOrbits ()
	{
		GameObject shaken = Make ("Shaken");
		shaken.AddComponent<CameraShake> ();
		Make ("Looker").AddComponent<LookAt> ().target = Make ("Spot", At (10f, 0f));
		GameObject arrow = Make ("Arrow", null, "Untagged", false);
		ArrowIndicator bob = Add<ArrowIndicator> (arrow);
		bob.temp = Vector3.up;
		GameObject moon = Make ("Moon", null, "Untagged", false);
		Rotacion orbit = Add<Rotacion> (moon);
		orbit.targetPosition = At (10f, 0f);
		orbit.velocidad = 90f;
		arrow.SetActive (true);
		moon.SetActive (true);
		float[] heights = new float[6];
		for (int i = 0; i < heights.Length; i++) {
			Host.Step ();
			heights[i] = shaken.transform.position.y;
		}
		// The shake alternates with rest frames and shrinks by a factor of 0.9 each time: 2, then
		// 1.8, then 1.62.
		Assert.Equal (new[] { 2f, 0f, 1.8f, 0f, 1.62f, 0f }, System.Array.ConvertAll (heights, h => (float)System.Math.Round (h, 2)));
		// The looker's forward points along +x, toward the spot at x = 10.
		Assert.Equal (1f, (GameObject.Find ("Looker").transform.rotation * Vector3.forward).x, 3);
		Assert.Equal (-10f, moon.transform.position.x, 3);
		Host.Run (0.9f);
		Assert.Equal (-1f, arrow.transform.position.y, 1);
		// The moon keeps a distance of 10 from the origin while orbiting.
		Assert.Equal (10f, moon.transform.position.magnitude, 3);
		Host.Run (1f);
		Assert.Equal (0f, arrow.transform.position.y, 1);
	}

	[Fact]
	public void TouchClicksWhatIsUnderThePointerAndAClickPlacesTheMarker ()
	{
		Make ("Camera", null, "MainCamera").AddComponent<Camera> ();
		GameObject ball = Make ("Ball", At (0f, 10f));
		ball.AddComponent<SphereCollider> ().radius = 1f;
		Receiver receiver = ball.AddComponent<Receiver> ();
		Make ("Touch").AddComponent<TouchToMouse> ();
		Input.mousePosition = new Vector3 (640f, 360f, 0f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 (640f, 360f) } };
		Host.Step ();
		// A Moved touch must not click.
		Assert.Equal (0, receiver.clicks);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (640f, 360f) } };
		Host.Step ();
		// A Began touch over the ball sends one OnMouseDown to it.
		Assert.Equal (1, receiver.clicks);
		GameObject marker = Make ("Marker");
		marker.AddComponent<PlaceTargetWithMouse> ().setTargetOn = ball;
		Input.pressedButton = 0;
		Host.Step ();
		// Pressing button 0 places the marker at z = 7.5 toward the ball and passes its transform
		// to the ball through SetTarget.
		Assert.Equal (7.5f, marker.transform.position.z, 3);
		Assert.Same (marker.transform, receiver.target);
	}
}
