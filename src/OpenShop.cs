/*
 * Clicking this object hides the main canvas and shows the upgrades panel instead.
 */
using UnityEngine;

public class OpenShop: MonoBehaviour
{
    public GameObject panelUpgrades;
    public GameObject canvas;

    private void OnMouseDown()
    {
        canvas.SetActive(false);
        panelUpgrades.SetActive(true);
    }
}
