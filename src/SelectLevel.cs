/*
 * Level picker. SwitchLeft and SwitchRight cycle through items with wraparound, and Load passes
 * the index to GameScript.Open before swapping the select panel for the game panel. Close reverses
 * this by showing the select panel and hiding the 3D scene.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	public static SelectLevel Instance;
	public GameObject selectContainer;
	public GameObject gameContainer;
	public GameObject[] items;
	int levelIndex;
	int maxIndex;
	int prevIndex;
	void Awake()
	{
		Instance = this;
		maxIndex = items.Length-1;
		items[0].SetActive(true);
	}

	void Start () {

		ShowSelect();

	}


	
	void Update () {

		
	}

	public void SwitchLeft()
	{
		prevIndex = levelIndex;

		// Wraps around: with three items, moving left from 0 goes to 2.
		if (levelIndex == 0) {
			levelIndex = maxIndex;
		} else {
			levelIndex--;
		}

		items[levelIndex].SetActive(true);
		items[prevIndex].SetActive(false);

	}

	public void SwitchRight()
	{
		prevIndex = levelIndex;

		items[levelIndex].SetActive(false);

		if (levelIndex == maxIndex) {

			levelIndex = 0;

		} else {
			levelIndex++;
		}

		items[levelIndex].SetActive(true);
		items[prevIndex].SetActive(false);

	}

	public void ShowSelect()
	{
		selectContainer.SetActive(true);
		gameContainer.SetActive(false);

	}

	public void CloseSelect()
	{
		selectContainer.SetActive(false);
        gameContainer.SetActive(true);
    }

    public void Load()
    {
        // levelIndex is used directly as an index into GameScript's carModels, so the two arrays
        // must line up.
        GameScript.Instance.Open(levelIndex);
        CloseSelect();
    }

    public void Close()
    {
        ShowSelect();
        GameScript.Instance.Close();
    }
}
