/*
 * Turns the steering-wheel sprite toward twice the car's steer angle, mirrored: a 20 degree steer
 * targets -40 degrees. Each frame covers the fraction deltaTime*smooth of the remaining gap.
 */
using UnityEngine;

public class Rudder : MonoBehaviour {

    public UI2DSprite rudder;
    public Transform wheelRotation;
    public float smooth;
    GameScript gs;

	void Start () {

        gs = GameScript.Instance;
	}

	void Update(){

        Quaternion target = Quaternion.Euler(0, 0, -2f * gs.carController.CurrentSteerAngle);
        rudder.transform.rotation = Quaternion.Slerp(rudder.transform.rotation, target, Time.deltaTime * smooth);
        
    }
}
