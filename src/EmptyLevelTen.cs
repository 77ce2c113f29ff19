/*
 * Component whose Start and Update are empty, so enabling it does nothing.
 */
using UnityEngine;

public class EmptyLevelTen : MonoBehaviour 
{
   

	void Start () 
    {
         
	}
	
	void Update () 
    {
	
	}
    
   
}
