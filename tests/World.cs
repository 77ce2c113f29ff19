using System;
using System.IO;
using UnityEngine;
using Xunit;

// The world is static (the scene, PlayerPrefs, Gun.isFired), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, fixed random draws, and reads what the stand-ins print.</summary>
public abstract class World : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected World ()
	{
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		UnityEngine.Random.InitState (7);
		Gun.isFired = false;
		LevelHandler.modeType = LevelHandler.ModesName.NormalMode;
		Console.SetOut (output);
	}

	public void Dispose () => Console.SetOut (console);

	protected string Output => output.ToString ();

	protected static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true) =>
		Level.Make (name, parent, tag, active);

	protected static GameObject Make (string name, Vector3 position, string tag = "Untagged", bool active = true) =>
		Level.Make (name, position, tag, active);

	/// <summary>Prefabs are kept active under an inactive parent, out of the scene.</summary>
	protected static GameObject Prefab (string name, string tag = "Untagged") =>
		Make (name, Make ("Prefabs", null, "Untagged", false), tag);

	protected static Vector3 At (float x, float z) => new Vector3 (x, 0f, z);
}

/// <summary>Receives the messages that the touch and mouse scripts send.</summary>
public class Receiver : MonoBehaviour
{
	public int clicks;
	public Transform target;
	void OnMouseDown () => clicks++;
	void SetTarget (Transform t) => target = t;
}
