/*
 * Clicking this object opens a fixed web page through the platform.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour
{
    private void OnMouseDown()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }
}
