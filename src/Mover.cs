/*
 * Moves the attached object along a given Rail
 */
using UnityEngine;

/// <summary>
/// Moves along the rail's segments; reaching the last node fails the mission.
/// </summary>
public class Mover : MonoBehaviour
{
	private int currentSeg = 0; // the current segment
	private float transition = 0.0f; // 0..1
	public float speed = 2.5f; // the movement speed
	public Rail rail; // reference to the rail
	public bool isReveresed;
	public bool isLooping;
	public bool pingPong;

	private bool isCompleted;

	private GameObject lvlHandler;
	private ScoreScript scoreObj;

	void Start (){
		lvlHandler = GameObject.Find ("LevelHandler");

		scoreObj = lvlHandler.GetComponent <ScoreScript>();
	}

	// Update is called once per frame
	void Update () { 
		if(!rail) { // no rail means nothing to do
			return; 
		}
		if (!isCompleted) {
			Play ();
		}

	}
	public PlayModeRail mode;

	private void Play() { // we are playing the level
		// update the position
		transition += Time.deltaTime * (1.0f / 2.5f) * speed;
		if (transition > 1) { // next segment
			transition = 0; 
			currentSeg++;
			// nodes.Length - 1 segments exist, so this is the end; a rail with one node never
			// matches.
			if (currentSeg == rail.nodes.Length - 1) {


				scoreObj.isMissionFailed = true;
				isCompleted = true;

				return;
			}
		} else if (transition < 0) { // prev. segment
			transition = 1; 
			// Only with negative speed; nothing stops currentSeg going below zero.
			currentSeg--;
		}
		// position the object along the rail and orientate it accordingly

		transform.position = rail.PositionOnRail (currentSeg, transition, mode);


		transform.rotation = rail.Orientation (currentSeg, transition);

	}
}
