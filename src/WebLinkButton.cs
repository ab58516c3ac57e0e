/*
 * On click, opens the address in webLink through Application.OpenURL.
 */
using UnityEngine;

public class WebLinkButton : MonoBehaviour
{
    public string webLink = "http://www.gamestudio.example";

    void OnClick()
    {
        Application.OpenURL(webLink);
    }
}
