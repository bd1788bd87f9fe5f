/*
 * Buys levels of upgradePowerFire from the shared EstadoJuego.estadojuego state and reflects them
 * in the shop. Start and Update light one mejorasBotones entry per level; from level 5 the button
 * is hidden, unclickable and labelled Full, and below that the label is costFire. Each click
 * spends costFire points, adds 2 to valueFire and 600 to costFire, then calls Guardar.
 */
using UnityEngine;

public class UpgradePowerFire : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    // Start is called before the first frame update
    void Start()
    {
        if (EstadoJuego.estadojuego.upgradePowerFire >= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerFire = 5;
        }
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerFire; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerFire; i++)
        {
            if (EstadoJuego.estadojuego.upgradePowerFire > 5)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        // Rewrites the level to exactly 5 whenever it is at or above 5 after the indicator loop.
        if (EstadoJuego.estadojuego.upgradePowerFire >= 5)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerFire = 5;
        }
        if (EstadoJuego.estadojuego.upgradePowerFire <= 4)
        {
            cost.text = EstadoJuego.estadojuego.costFire.ToString();
        }
    }

    private void OnMouseDown()
    {
        // Both the points check and the level check must pass; with 500 points and costFire 600
        // nothing changes.
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.costFire && EstadoJuego.estadojuego.upgradePowerFire <= 5)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.costFire;
            EstadoJuego.estadojuego.valueFire += 2;
            EstadoJuego.estadojuego.costFire += 600;
            EstadoJuego.estadojuego.upgradePowerFire += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
