using UnityEngine;

/// <summary>
/// Jolts the camera up and down by alternating the sign of ShakeY every frame.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float ShakeY = 2;
	public float ShakeYSpeed = 0.9f;

	public void setShake(float someY)
	{
		ShakeY = someY;
	}

	// Update is called once per frame
	void Update () {
		Vector2 amount = new Vector2(0,ShakeY);

		// Only the negative half-step decays, so the shake shrinks once every two frames.
		if (ShakeY < 0) 
		{
			ShakeY *= ShakeYSpeed;
		}

		ShakeY = -ShakeY;
		transform.Translate (amount, Space.Self);			// settin the ambunt of shake in the Y axis 
	}

}
