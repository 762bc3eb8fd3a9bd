/*
 * Enables CameraHD when width/height is at least 1.6 and CameraTablet otherwise: 1920x1080 gives
 * 1.78 (HD), while 1024x768 gives 1.33 (tablet).
 */
using UnityEngine;

public class CheckAspectRatio : MonoBehaviour {
	
	public GameObject CameraHD;
	public GameObject CameraTablet;

	private float aspectRatio;
	
	void Start(){
		aspectRatio = (float)Screen.width/Screen.height;

		if (aspectRatio >= 1.6) {
			CameraHD.SetActive(true);
			CameraTablet.SetActive(false);
		}
		else
		{
			CameraHD.SetActive(false);
			CameraTablet.SetActive(true);
		}

	}


}
