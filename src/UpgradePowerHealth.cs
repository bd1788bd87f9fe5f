/*
 * Buys levels of upgradePowerHealth from the shared EstadoJuego.estadojuego state, each adding 10
 * to value. Levels light matching mejorasBotones indicators; at 5 the button is hidden, its
 * collider disabled and the label set to Full, and up to 4 the label shows costHealth. Purchases
 * deduct costHealth points, raise it by 500 and call Guardar.
 */
using UnityEngine;

public class UpgradePowerHealth : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    // Start is called before the first frame update
    void Start()
    {
        if (EstadoJuego.estadojuego.upgradePowerHealth >= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerHealth = 5;
        }
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerHealth; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This loop runs every frame, so indicators bought by a click appear on the next frame
        // without reloading.
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerHealth; i++)
        {
            if (EstadoJuego.estadojuego.upgradePowerHealth > 5)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        if (EstadoJuego.estadojuego.upgradePowerHealth >= 5)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerHealth = 5;
        }
        if (EstadoJuego.estadojuego.upgradePowerHealth <= 4)
        {
            cost.text = EstadoJuego.estadojuego.costHealth.ToString();
        }
    }

    private void OnMouseDown()
    {
        // Example: with costHealth 1000 and 2500 points, two clicks leave 0 points and a price of
        // 2000.
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.costHealth && EstadoJuego.estadojuego.upgradePowerHealth <= 5)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.costHealth;
            EstadoJuego.estadojuego.value += 10;
            EstadoJuego.estadojuego.costHealth += 500;
            EstadoJuego.estadojuego.upgradePowerHealth += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
