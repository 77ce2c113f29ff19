/*
 * Counts down two seconds of frame time, then loads scene index 1.
 */
using UnityEngine;


public class SplashHandler : MonoBehaviour {
    
    float splashTimer;
    void Start()
    {
        splashTimer = 2f;
    }
	void Update ()
    {
        splashTimer -= Time.deltaTime;
        if (splashTimer <= 0.0f)
        {
            Application.LoadLevel(1);
        }
	}
}
