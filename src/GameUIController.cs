/*
 * Drives the in-game HUD. It shows the control set matching GameSettings.controlsType and turns
 * the speed, gear and distance values pushed by GameScript into a needle angle and label text.
 * Instance is set in Awake, so GameScript can reach it from its Start.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour
{
    public static GameUIController Instance;

    public GameObject controlsContainer;

    public GameObject accelerometerControls;
    public GameObject simpleControls;

    public UILabel gearLabel;
    public UILabel distanceLabel;

    public Transform speedometerSprite;
    private Vector3 speedometerRotation;
    public Vector2 speedometerAngles = new Vector2(132,-132);

    public float nStep = 0.5f;

    void Awake()
    {
        Instance = this;
        // The needle starts at the x angle, 132 by default.
        speedometerRotation = new Vector3(0,0,speedometerAngles.x);
    }

    void Start ()
	{
        if (GameSettings.Instance.controlsType == ControlsType.Accelerometer)
        {
            SelectAcceleration();
        }
        else
        {
            SelectSimpleControls();
        }
    }
	
	void Update ()
	{
	
	}

    public void UpdateGearLabel(int gearValue, float speedValue)
    {
        // Gear numbers start at 0, so gear 0 shows as 1. With nStep 0.5, a speed of -1 shows R and
        // a speed of 0.3 shows P.
        var newValue = (gearValue+1).ToString();
        if (speedValue < -nStep)
        {
          newValue = "R";
        }
        else
        if(speedValue < nStep && speedValue > -nStep)
        {
            newValue = "P";
        }
       

        gearLabel.text = newValue;
    }

    public void UpdateDistanceLabel(int value)
    {
        distanceLabel.text = value.ToString();
    }

    public void UpdateSpeedometer(float value)
    {
        // The needle turns 2 degrees per speed unit from x toward y. With 132 and -132, speed 50
        // gives 32, speed 150 clamps to -132, and any negative speed clamps to 132.
        var newValue = Mathf.Clamp(speedometerAngles.x - value*2, speedometerAngles.y, speedometerAngles.x);
        speedometerRotation.z = newValue;
        speedometerSprite.localRotation = Quaternion.Euler(speedometerRotation);
    }

    public void OpenControlsChooser()
    {
        controlsContainer.SetActive(true);
    }

    public void CloseControlsChooser()
    {
        controlsContainer.SetActive(false);
    }

    public void SelectAcceleration()
    {
        simpleControls.SetActive(false);
        accelerometerControls.SetActive(true);
    }

    public void SelectSimpleControls()
    {
        simpleControls.SetActive(true);
        accelerometerControls.SetActive(false);
    }
}
