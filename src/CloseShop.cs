/*
 * Clicking this object hides the upgrades panel and shows the main canvas again.
 */
using UnityEngine;

public class CloseShop : MonoBehaviour
{
    public GameObject panelUpgrades;
    public GameObject canvas;

    private void OnMouseDown()
    {
        panelUpgrades.SetActive(false);
        canvas.SetActive(true);
    }
}
