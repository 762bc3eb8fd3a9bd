/*
 * On an NGUI click, starts loading the named scene in the background. If a LoadingScreen exists,
 * it also starts that screen's dot animation while the load runs.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Examples/Load Level On Click Async")]
public class LoadLevelOnClickAsync : MonoBehaviour
{
    public string levelName;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(levelName))
        {
            StartCoroutine(LoadNewLevel());
        }
    }

    IEnumerator LoadNewLevel()
    {
        // The load begins with this call, so it proceeds even when no LoadingScreen exists.
        AsyncOperation async = Application.LoadLevelAsync(levelName);
        if (LoadingScreen.Instance)
        {
            StartCoroutine(LoadingScreen.Instance.LabelUpdate());
            yield return async;
        }
    }
}
