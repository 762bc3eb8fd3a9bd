/*
 * Runs a driving round. Time starts paused; Open shows the chosen car model and scene and
 * unpauses, and Engine plays the start sound and activates the car once the sound ends. After
 * that, Update feeds the CarController's speed and gear to the HUD, adds travelled distance to the
 * score and burns fuel by that distance. When fuel goes below zero, GameOver pauses time, shows
 * the end panel and saves a new best score.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

public class GameScript : MonoBehaviour {

    public static GameScript Instance;
    public bool debugMode;

    public CarController carController;
    public GameObject scene3D;

    public GameObject[] carModels;

    public float carSpeed = 0;

    public float totalDistance = 0;
    public float currentDistance = 0;
    public int carGear = 0;
    private GameUIController ui = null;
    private float distance = 0;
    private float delayStart;

    public GameObject carDummy;
    public AudioClip startEngine;
    public bool isStart;
    public float fuel;
    public float factor;
    public float jerrycan;
    public AudioClip fuelSound;
    public UISlider fuelFill;
    public UILabel score;
    public GameObject endGame;

    public List<WaypointCircuit> routes = new List<WaypointCircuit>();
    public GameObject[] botsPrefabs;


    public Sprite levelOff;
    public Sprite leverOn;
    public UI2DSprite startSprite;

    void Awake()
    {
        Instance = this;

        // The screen stays on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Time stays frozen until Open sets it back to 1, so nothing driven by delta time advances
        // before a level is picked.
        Time.timeScale = 0;
    }

	void Start ()
    {
        ui = GameUIController.Instance;
		totalDistance = PlayerPrefs.GetInt("BestScore",0);
        currentDistance = 0;
        carController = carDummy.GetComponent<CarController>();

    }
	
	void Update ()
	{
	    if(isStart)
        {
	        // delayStart holds the start-engine clip length, so the car only appears and moves
	        // after that sound has played.
	        if(delayStart>0)
                delayStart-= Time.deltaTime;
	        else
	        {
                if(!carDummy.activeSelf)
                    carDummy.SetActive(true);

               // UpdateDistance must run before UpdateFuel, which spends the distance it stores,
               // and UpdateSpeed must run before UpdateGear, which reads carSpeed.
               UpdateDistance();
               UpdateSpeed();
               UpdateGear();
               UpdateFuel();
	        }
            
        }

	}

    public void Open(int index)
    {
        carModels[index].SetActive(true);
        scene3D.SetActive(true);
        Time.timeScale = 1;

    }

    public void Close()
    {
        scene3D.SetActive(false);
    }


    private void UpdateDistance()
    {
        // The absolute value means driving in reverse also adds to the score.
        distance = Mathf.Abs(carController.CurrentSpeed * Time.deltaTime);
        currentDistance += distance;
        ui.UpdateDistanceLabel((int)currentDistance);
        score.text = "SCORE: " + (int)currentDistance;
    }

    private void UpdateSpeed()
    {
        carSpeed = carController.CurrentSpeed;
        ui.UpdateSpeedometer(carSpeed);
    }

    private void UpdateGear()
    {
        carGear = carController.GearNum;
        ui.UpdateGearLabel(carGear,carSpeed);
    }

    public void Engine()
    {
        if (!isStart)
        {
            isStart = true;
            SoundPlayer.Instance.PlaySound(startEngine);
            delayStart = startEngine.length;
            startSprite.sprite2D = leverOn;
        }
    }

    public void ShowBanner()
    {
        if(AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner();
        }
        
    }

    public GameObject GetRandomBotPrefab()
    {
       return botsPrefabs[Random.Range(0, botsPrefabs.Length)]; 
    }

    void UpdateFuel()
    {
        // Example: 0.5 units travelled this frame with factor 0.01 lowers fuel by 0.005; fuel is
        // shown on a 0 to 1 slider.
        fuel -= distance*factor;
        fuelFill.value = fuel;
        if(fuel < 0)
        {
            GameOver();
        }
    }

    public void AddFuel()
    {
        // Example: jerrycan 0.3 adds between 0.2 and 0.4, and the result is capped at a full tank
        // of 1.
        fuel += jerrycan + Random.Range(-0.1f,0.1f);
         if(fuel>1)fuel = 1;
    }

    public void GameOver()
    {
        isStart = false;
        carDummy.SetActive(false);
        endGame.SetActive(true);
        SaveRecords();
        Time.timeScale = 0;
    }
    public void SaveRecords()
    {
        // Example: ending at 1234.7 with a stored best of 1000 saves 1234; an equal or lower run
        // leaves the preference unchanged.
        if (currentDistance>totalDistance)
        {
            PlayerPrefs.SetInt("BestScore", (int)currentDistance);
        }
    }

    public void SetStartSprite(UI2DSprite newSprite)
    {
        startSprite = newSprite;
    }

}
