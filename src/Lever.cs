/*
 * Hands its UI2DSprite to GameScript, whose Engine then swaps in the lever-on image.
 */
using UnityEngine;

public class Lever : MonoBehaviour {

	void Start()
	{
		GameScript.Instance.SetStartSprite(GetComponent<UI2DSprite>());
	}
	void Update () {
		
	}
}
