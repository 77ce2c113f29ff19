// Stand-in for the Unity engine (a host, not rebuilt): objects, components and the transform
// hierarchy, with the members the game's scripts call. Written from the scripts' use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Equals compares references only, so a destroyed object is not Equals(null) in this stub,
	/// while Unity's Equals treats a destroyed object as equal to null.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		// A null or destroyed Object is false, and equal to null, as in Unity.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => (!a && !b) || ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();
		/// <summary>
		/// Gives the bare name in this stub; Unity's ToString adds the object's type in parentheses
		/// after the name.
		/// </summary>
		public override string ToString () => name;

		public static void Destroy (Object obj, float t = 0f) => Host.Destroy (obj, t);
		public static T Instantiate<T> (T original) where T : Object => Host.Instantiate (original, null, null);
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object =>
			Host.Instantiate (original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Host.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			Host.Sync (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			Host.Sync (this);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (components.OfType<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		/// <summary>
		/// A message that no component has a method for is dropped silently in this stub, while
		/// Unity by default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToArray ())
				mb.Call (methodName, value);
		}

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag nobody uses gives an empty array in this stub, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();

		// The engine's own per-frame work (movement, physics), run by the player loop.
		internal virtual void Tick (float dt) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				isEnabled = value;
				if (gameObject != null)
					Host.Sync (gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, live, started;

		/// <summary>
		/// Writes to the console in this stub, while Unity sends print to its log.
		/// </summary>
		public static void print (object message) => Console.WriteLine (message);

		public void Invoke (string methodName, float time) => Host.Schedule (this, methodName, time, -1f);
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Host.Schedule (this, methodName, time, repeatRate);
		public void CancelInvoke (string methodName) => Host.invokes.RemoveAll (i => i.target == this && i.method == methodName);
		public void StartCoroutine (IEnumerator routine) => Host.StartCoroutine (this, routine);

		// Sends a message by name, private methods too, as Unity does; a missing method is skipped.
		internal void Call (string methodName, object value = null)
		{
			System.Reflection.MethodInfo m = Host.FindMethod (GetType (), methodName);
			if (m == null)
				return;
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { value };
			try {
				m.Invoke (this, args);
			} catch (System.Reflection.TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw (value);
				position = p;
				rotation = r;
				Host.Sync (gameObject);
			}
		}

		internal void SetParentRaw (Transform value)
		{
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Rotate (Vector3 eulers) => localRotation = localRotation * Quaternion.Euler (eulers);
		public void Rotate (float x, float y, float z) => Rotate (new Vector3 (x, y, z));
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);
	}
}
