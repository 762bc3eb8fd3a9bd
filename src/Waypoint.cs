/*
 * Hides the waypoint marker mesh unless GameScript's debugMode is on.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
       
	// Use this for initialization
	void Start () {
	
		if(!GameScript.Instance.debugMode)GetComponent<MeshRenderer>().enabled = false;

	}

	void Update () {

	}
	

}
