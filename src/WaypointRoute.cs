/*
 * Spawns random bot prefabs at random spawn points onto this object's WaypointCircuit. It keeps at
 * most itemPerRoute alive and waits itemSpawnDelay seconds after each spawn. RemoveItem destroys a
 * bot and frees its slot for a new one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;


public class WaypointRoute : MonoBehaviour {

    public static WaypointRoute Instance;
    public int itemPerRoute = 3;
    public float itemSpawnDelay =5;
    public Transform[] spawnPoints;

    bool startTimer;
    float currentTimer;
    WaypointCircuit currentCircuit;

    GameScript gs;

    public List<GameObject> itemList = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        currentCircuit = GetComponent<WaypointCircuit>(); 
    }

    void Start()
    {
        gs = GameScript.Instance;
    }

    void Update()
    {
        // The timer updates before the spawn check, so a spawn can follow in the same frame the
        // delay runs out. With 3 per route and a 5 s delay, bots appear near 0, 5 and 10 s.
        UpdateDelayTimer();
        CheckForSpawn();
    }

    void UpdateDelayTimer()
    {
        if(startTimer)
        {
            currentTimer += Time.deltaTime;
            if(currentTimer >= itemSpawnDelay)
            {
                currentTimer = 0;
                startTimer = false;
            }
        }
    }

    void CheckForSpawn()
    {
        if(!startTimer && itemList.Count < itemPerRoute)
        {
            SpawnItem();
        }
    }

    void SpawnItem()
    {
        var point = spawnPoints[Random.Range(0,spawnPoints.Length)];

        //random item prefab for spawn
        var item = Instantiate(gs.GetRandomBotPrefab(),point.position,point.rotation) as GameObject;
        if (currentCircuit)
        {
            // When a circuit is present, each bot prefab needs a WaypointProgressTracker.
            item.GetComponent<WaypointProgressTracker>().SetCircuit(currentCircuit);
        }

        itemList.Add(item);
        startTimer = true;
    }

    public void RemoveItem(GameObject item)
    {
        itemList.Remove(item);
        Destroy(item);
    }
}
