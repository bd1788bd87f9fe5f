/*
 * Buys levels of upgradePowerMetra from the shared EstadoJuego.estadojuego state. Each level
 * lights one mejorasBotones indicator; at 5 the button is hidden, its collider disabled and the
 * label set to Full, while levels up to 4 show costMetra. A click spends costMetra points, adds 3
 * to valueMetra and 1000 to costMetra, then calls Guardar.
 */
using UnityEngine;

public class UpgradeMetra : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    // Start is called before the first frame update
    void Start()
    {
        if (EstadoJuego.estadojuego.upgradePowerMetra >= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerMetra = 5;
        }
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerMetra; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Above 5 the loop returns on its first pass, skipping the label and clamp steps below for
        // that frame.
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerMetra; i++)
        {
            if (EstadoJuego.estadojuego.upgradePowerMetra > 5)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        if (EstadoJuego.estadojuego.upgradePowerMetra >= 5)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerMetra = 5;
        }
        if (EstadoJuego.estadojuego.upgradePowerMetra <= 4)
        {
            cost.text = EstadoJuego.estadojuego.costMetra.ToString();
        }
    }

    private void OnMouseDown()
    {
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.costMetra && EstadoJuego.estadojuego.upgradePowerMetra <= 5)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.costMetra;
            EstadoJuego.estadojuego.valueMetra += 3;
            // The price grows linearly: a starting cost of c gives prices c, c+1000 and c+2000
            // over three purchases.
            EstadoJuego.estadojuego.costMetra += 1000;
            EstadoJuego.estadojuego.upgradePowerMetra += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
