// Stand-in for the Unity engine: colliders (spheres), rays, rigidbodies and the navigation agent,
// which moves straight toward its destination (there is no nav mesh).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal bool Overlaps (Vector3 centre, float r) => Vector3.Distance (transform.position, centre) <= radius + r;

		internal bool Raycast (Ray ray, out float distance)
		{
			Vector3 offset = ray.origin - transform.position;
			float b = Vector3.Dot (offset, ray.direction);
			float disc = b * b - (Vector3.Dot (offset, offset) - radius * radius);
			distance = disc < 0f ? -1f : -b - (float)Math.Sqrt (disc);
			return distance >= 0f;
		}
	}

	public static class Physics
	{
		/// <summary>Only enabled colliders on active objects count.</summary>
		internal static SphereCollider[] Colliders () => Host.Live<SphereCollider> ().Where (c => c.enabled).ToArray ();

		/// <summary>The nearest collider that the ray meets.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (SphereCollider c in Colliders ())
				if (c.Raycast (ray, out float d) && d < nearest) {
					nearest = d;
					hit.collider = c;
					hit.point = ray.origin + ray.direction * d;
					hit.normal = (hit.point - c.transform.position).normalized;
				}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) =>
			Colliders ().Where (c => c.Overlaps (position, radius)).ToArray<Collider> ();
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public float mass = 1f;

		public void AddForce (Vector3 force) => velocity += force * Time.deltaTime / mass;

		internal override void Tick (float dt)
		{
			if (useGravity)
				velocity += new Vector3 (0f, -9.81f, 0f) * dt;
			transform.position += velocity * dt;
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool hasDestination, stopped;

		public Vector3 destination
		{
			get => target;
			set { target = value; hasDestination = true; pathPending = true; }
		}

		/// <summary>True from a new destination until the agent's next frame computes its path.</summary>
		public bool pathPending { get; private set; }

		/// <summary>
		/// Measured in a straight line to the destination, whereas Unity's agent measures along its
		/// computed path.
		/// </summary>
		public float remainingDistance => hasDestination ? Vector3.Distance (transform.position, target) : 0f;

		public void Stop (bool stopUpdates) => stopped = true;

		internal override void Tick (float dt)
		{
			pathPending = false;
			if (hasDestination && !stopped)
				transform.position = Vector3.MoveTowards (transform.position, target, speed * dt);
		}
	}
}
