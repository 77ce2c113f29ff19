/*
 * A component with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelNine : MonoBehaviour {


	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
