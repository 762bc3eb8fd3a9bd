/*
 * Shows a loading panel while Unity reports a level load in progress and hides it afterwards, by
 * polling Application.isLoadingLevel each frame. While shown, LabelUpdate appends a dot at a fixed
 * interval and restarts itself. Hide resets the label and stops that loop by name.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

    public static LoadingScreen Instance;
    public bool dontDestroy;
    public GameObject loadingScreen;
    public UILabel loadingLabel;
    public string labelPerfix = "Loading";
    public float labelUpdateTime = 1f;
    int maxPoints = 3;
    public bool isShown;
    float labelUpdateTimer;
    int currentPoints;

    void Awake()
    {
        if(dontDestroy)
        {
            // The object is marked to survive loads before the duplicate check, so a later copy
            // still destroys itself and the first one stays Instance.
            DontDestroyOnLoad(gameObject);
            //singleton pattern
            if (Instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                Instance = this;
            }
        }
        else
        {
            Instance = this;
        }

        loadingScreen.SetActive(false);
        loadingLabel.text = labelPerfix;
    }

    void Update ()
    {

        if (Application.isLoadingLevel && !isShown)
        {
            Show();
        }
        else
        if (!Application.isLoadingLevel && isShown)
        {
            Hide();
        }
    }

    public void Show()
    {
        loadingScreen.SetActive(true);
        isShown = true;
        loadingLabel.text = labelPerfix;
    }

    public void Hide()
    {
        loadingScreen.SetActive(false);
        isShown = false;
        labelUpdateTimer = 0;
        loadingLabel.text = labelPerfix;
        currentPoints = 0;
        StopCoroutine("LabelUpdate");
    }


    public IEnumerator LabelUpdate()
    {
        yield return new WaitForSeconds(labelUpdateTime);

        // With maxPoints 3 and the default prefix, the label cycles Loading, Loading., Loading..,
        // Loading... and then back to Loading.
        currentPoints++;
        if (currentPoints > maxPoints)
        {
            currentPoints = 0;
            loadingLabel.text = labelPerfix;
        }
        else
        {
            loadingLabel.text += ".";
        }

        // Each later round is started by name on this component, which is what Hide's
        // StopCoroutine by name can stop.
        StartCoroutine("LabelUpdate");
    }
}
