// A small working replacement for the rail helper that Mover uses: a path through nodes.
using UnityEngine;

public enum PlayModeRail { Linear }

public class Rail : MonoBehaviour
{
	public Transform[] nodes;

	/// <summary>The point at ratio (0 to 1) from nodes[seg] to nodes[seg + 1].</summary>
	public Vector3 PositionOnRail (int seg, float ratio, PlayModeRail mode) =>
		Vector3.Lerp (nodes[seg].position, nodes[seg + 1].position, ratio);

	public Quaternion Orientation (int seg, float ratio) =>
		Quaternion.Lerp (nodes[seg].rotation, nodes[seg + 1].rotation, ratio);
}
