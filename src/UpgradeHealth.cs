/*
 * Buys levels of upgradeHealth from the shared EstadoJuego.estadojuego state, with a cap of 6
 * rather than 5. One mejorasBotones indicator is lit per level; at 6 the button is hidden,
 * disabled and labelled Full, and below that it shows the shared cost value. Each click spends
 * cost points, adds 50 to health and 400 to cost, then calls Guardar.
 */
using UnityEngine;

public class UpgradeHealth : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    private void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        if (EstadoJuego.estadojuego.upgradeHealth >= 6)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradeHealth = 6;
        }
        // With the level clamped to 6, mejorasBotones needs at least six entries.
        for (int i = 0; i < EstadoJuego.estadojuego.upgradeHealth; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < EstadoJuego.estadojuego.upgradeHealth; i++)
        {
            if (EstadoJuego.estadojuego.upgradeHealth > 6)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        if (EstadoJuego.estadojuego.upgradeHealth >= 6)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradeHealth = 6;
        }
        if (EstadoJuego.estadojuego.upgradeHealth <= 5)
        {
            cost.text = EstadoJuego.estadojuego.cost.ToString();
        }
    }

    private void OnMouseDown()
    {
        // Example: with cost 800 and 1000 points, a click leaves 200 points and the next cost is
        // 1200.
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.cost && EstadoJuego.estadojuego.upgradeHealth <= 6)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.cost;
            EstadoJuego.estadojuego.health += 50;
            EstadoJuego.estadojuego.cost += 400;
            EstadoJuego.estadojuego.upgradeHealth += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
