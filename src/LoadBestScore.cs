/*
 * Shows the BestScore preference that GameScript.SaveRecords writes, or 0 if none is stored.
 */
using UnityEngine;

public class LoadBestScore : MonoBehaviour {

	public UILabel bestScore;
	void Start () {

        bestScore.text = PlayerPrefs.GetInt("BestScore",0).ToString();

	}

}
