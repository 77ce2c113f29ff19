// Small working replacements for the sniper kit's classes that the scripts use (called members
// only), written from the scripts' use. The kit's shot is Gun.Fire.
using System;
using UnityEngine;

/// <summary>A body part that a bullet can hit; the game's hit scripts override OnHit.</summary>
public class AS_BulletHiter : MonoBehaviour
{
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { }

	/// <summary>The hit's sound at that point.</summary>
	public void AddAudio (Vector3 point) => Console.WriteLine ("Sound: bullet hit at " + point);
}

public class AS_Bullet : MonoBehaviour { }

public class Gun : MonoBehaviour
{
	/// <summary>True once the player has fired.</summary>
	public static bool isFired;
	public bool Zooming;

	/// <summary>The shot: casts the bullet's ray and hands the hit to the AS_BulletHiter hit.</summary>
	public void Fire (Ray ray)
	{
		isFired = true;
		RaycastHit hit;
		if (!Physics.Raycast (ray, out hit))
			return;
		AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
		AS_Bullet bullet = new GameObject ("Bullet").AddComponent<AS_Bullet> ();
		if (hiter)
			hiter.OnHit (hit, bullet);
		Destroy (bullet.gameObject);
	}
}

/// <summary>The player's view.</summary>
public class FPSController : MonoBehaviour
{
	/// <summary>Sets the aim: the view's yaw (x) and pitch (y) in degrees; (0, 0) looks straight ahead.</summary>
	public void Aim (Vector2 aim) => transform.rotation = Quaternion.Euler (-aim.y, aim.x, 0f);
}

/// <summary>The player's input.</summary>
public class FPSInputController : MonoBehaviour { }
