/*
 * A fuel pickup that bobs between heights 1.2 and 1.9 while spinning. When the Player touches it,
 * it adds fuel, plays the pickup sound, starts its FuelSpawn's respawn timer and hides itself.
 */
using UnityEngine;

public class Fuel : MonoBehaviour {

	private GameScript gs;
	public FuelSpawn FS; 
	public float speed;
	private Vector3 direction;

	void Start()
	{
		gs = GameScript.Instance;
	}

	void Update()
	{
		//simple translation
		if(transform.position.y <= 1.2f) direction = Vector3.up;
		else if(transform.position.y >= 1.9f) direction = Vector3.down;

		transform.Translate(direction * Time.deltaTime * speed);
		transform.Rotate (Vector3.up, 100f * Time.deltaTime * speed);
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Player"))
		{
			gs.AddFuel();
			SoundPlayer.Instance.PlaySound(gs.fuelSound);
			FS.SetTimer();
			gameObject.SetActive(false);
		}
	}
}
