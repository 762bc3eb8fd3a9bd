/*
 * Shows or hides a controls picker panel and records the chosen control scheme in the GameSettings
 * singleton, where GameUIController reads it in its Start.
 */
using UnityEngine;

public class ControlsChooser : MonoBehaviour {
	
	public GameObject controlsContainer;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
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
		GameSettings.Instance.controlsType = ControlsType.Accelerometer;
	}
	
	public void SelectSimpleControls()
	{
		GameSettings.Instance.controlsType = ControlsType.Simple;
	}
}
