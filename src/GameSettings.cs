/*
 * Holds settings that outlive scene loads: the chosen control scheme and the car index. With
 * dontDestroy set, the first instance becomes Instance and is kept across scenes, while each later
 * copy destroys its own object.
 */
using UnityEngine;

public enum ControlsType
{
    Simple,
    Accelerometer
}

public class GameSettings : MonoBehaviour
{
    public static GameSettings Instance;
    public ControlsType controlsType;
    public int selectedCar = 0;

    public bool dontDestroy = true;
    public string totalDistancePrefName = "TotalDistance";
    public string currentDistancePrefName = "CurrentDistance";

    void Awake ()
    {
        //singleton pattern
        if (dontDestroy)
        {
            if (Instance != null)
            {
                // Destroy takes effect at the end of the frame, so the rest of this Awake still
                // runs on the copy.
                Destroy(gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }

        selectedCar = 0;




    }

    void Start ()
    {

    }

    void Update()
    {
		
    }

    #region Google code
    public void ReloadNormalBanner()
    {
    }

    public void ShowInterstitialBanner()
    {
    }

    public void SaveToLeaderBoard()
    {
    }

   
    #endregion
}
