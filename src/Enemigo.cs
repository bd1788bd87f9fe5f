using UnityEngine;

/// <summary>
/// The enemy: takes the damage that the UFO ally sends and is destroyed at 0 health or below.
/// </summary>
public class Enemigo : MonoBehaviour
{
    public int health;

    public void Hurt(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
