/*
 * On an NGUI click, opens andoidURL with the platform's default handler.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

    public string andoidURL;

    void Awake()
    {
    }

    void OnClick()
    {
        Application.OpenURL(andoidURL);
    }
}
