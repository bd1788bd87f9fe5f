using UnityEngine;

/// <summary>
/// Shows the coin total and rewrites it every frame, so purchases appear at once.
/// </summary>
public class CoinMainMenu : MonoBehaviour
{
    TextMesh coins;
    // Start is called before the first frame update
    void Start()
    {
        coins = gameObject.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        coins.text = EstadoJuego.estadojuego.points.ToString();
    }
}
