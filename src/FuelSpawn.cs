/*
 * Runs a respawn countdown started by SetTimer and reactivates fuelModel when it ends. With
 * timeToRespawn 10, the model returns about ten seconds after pickup.
 */
using UnityEngine;

public class FuelSpawn : MonoBehaviour {

	public GameObject fuelModel;
	public float timeToRespawn;
	public float respawnTimer;
	public bool isSpawn;

	void Start ()
	{
		isSpawn = true;
	}

	void Update () {

		if(!isSpawn)UpdateTimer();
	}

	void UpdateTimer()
	{
		if(respawnTimer > 0)
		{
			respawnTimer -= Time.deltaTime;
		}else{
			isSpawn = true;
			fuelModel.SetActive(true);
		}
	}

	public void SetTimer()
	{
		respawnTimer = timeToRespawn;
		isSpawn = false;
	}

}
