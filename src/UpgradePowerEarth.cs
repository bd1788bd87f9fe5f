/*
 * Buys levels of upgradePowerEarth from the shared EstadoJuego.estadojuego state, and each
 * purchase adds 3 to duration. Levels light matching mejorasBotones indicators; level 5 hides the
 * button, disables its collider and shows Full, while lower levels show costEarth. Clicks need
 * points at least equal to costEarth and end by calling Guardar.
 */
using UnityEngine;

public class UpgradePowerEarth : MonoBehaviour
{
    public TextMesh cost;
    public GameObject[] mejorasBotones;

    // Start is called before the first frame update
    void Start()
    {
        // Clamping before the loop keeps indices to 0 through 4, so mejorasBotones needs five
        // entries.
        if (EstadoJuego.estadojuego.upgradePowerEarth >= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerEarth = 5;
        }
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerEarth; i++)
        {
            mejorasBotones[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < EstadoJuego.estadojuego.upgradePowerEarth; i++)
        {
            if (EstadoJuego.estadojuego.upgradePowerEarth > 5)
            {
                return;
            }
            mejorasBotones[i].SetActive(true);
        }
        if (EstadoJuego.estadojuego.upgradePowerEarth >= 5)
        {
            cost.text = "Full";
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            EstadoJuego.estadojuego.upgradePowerEarth = 5;
        }
        if (EstadoJuego.estadojuego.upgradePowerEarth <= 4)
        {
            cost.text = EstadoJuego.estadojuego.costEarth.ToString();
        }
    }

    private void OnMouseDown()
    {
        if (EstadoJuego.estadojuego.points >= EstadoJuego.estadojuego.costEarth && EstadoJuego.estadojuego.upgradePowerEarth <= 5)
        {
            EstadoJuego.estadojuego.points -= EstadoJuego.estadojuego.costEarth;
            EstadoJuego.estadojuego.duration += 3;
            // Example: three purchases starting from costEarth 500 cost 500, 1000 and 1500,
            // spending 3000 points and adding 9 to duration.
            EstadoJuego.estadojuego.costEarth += 500;
            EstadoJuego.estadojuego.upgradePowerEarth += 1;
            EstadoJuego.estadojuego.Guardar();
        }
    }
}
