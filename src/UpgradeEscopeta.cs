/*
 * Buys levels of upgradePowerEscopeta from the shared EstadoJuego.estadojuego state and shows
 * progress. Start and Update light one mejorasBotones indicator per level and, at level 5, hide
 * the button, disable its collider and show Full; below that the price is shown. A click spends
 * points, raises valueEscopeta and the price, and calls Guardar.
 */
using UnityEngine;

public class UpgradeEscopeta : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    // Start is called before the first frame update
    void Start()
    {
        if (EstadoJuego.estadojuego.upgradePowerEscopeta >= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerEscopeta = 5;
        }
        // The clamp above keeps this loop to at most five indicators, so mejorasBotones needs at
        // least five entries.
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerEscopeta; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerEscopeta; i++)
        {
            if (EstadoJuego.estadojuego.upgradePowerEscopeta > 5)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        if (EstadoJuego.estadojuego.upgradePowerEscopeta >= 5)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerEscopeta = 5;
        }
        if (EstadoJuego.estadojuego.upgradePowerEscopeta <= 4)
        {
            cost.text = EstadoJuego.estadojuego.costEscopeta.ToString();
        }
    }

    private void OnMouseDown()
    {
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.costEscopeta && EstadoJuego.estadojuego.upgradePowerEscopeta <= 5)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.costEscopeta;
            EstadoJuego.estadojuego.valueEscopeta += 1;
            // Each purchase raises the next price by 500: with price 1000 and 1200 points, a click
            // leaves 200 points and a price of 1500.
            EstadoJuego.estadojuego.costEscopeta += 500;
            EstadoJuego.estadojuego.upgradePowerEscopeta += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
