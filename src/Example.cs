using UnityEngine;

public class Example : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Play()
	{
		print ("P");
	}

	void Exit()
	{
		print ("E");
	}
	
	void More()
	{
		print ("M");
	}
	
	void Rate()
	{
		print ("R");
	}


	/// <summary>
	/// Dispatches on the clicked object's name; any name other than these four does nothing.
	/// </summary>
	public void Clicker ( GameObject me )
	{
		string s = me.name;
		if (s == "Play")
			Play();
		else if (s == "Exit")
			Exit();
		
		else if (s == "More")
			More();
		else if (s == "Rate")
			Rate();
	}
}
