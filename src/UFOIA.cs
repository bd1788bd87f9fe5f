/*
 * Moves a short-lived helper toward an object tagged UFOPosition and hurts enemies its ray
 * touches. Update picks a horizontal direction and casts the ray, and FixedUpdate turns that
 * direction into velocity; horizontalInput is the only value passed between them.
 */
using UnityEngine;

public class UFOIA : MonoBehaviour
{
    public Transform target;
    public GameObject player;
    Rigidbody2D body;
    Vector2 movement;
    float horizontalInput;
    public float walkSpeed;
    public float damage;
    Animator animator;
    public Transform rayoCirculo;
    public LayerMask whatToHit;
    private GameObject[] enemies;
    public GameObject[] blood;
    public int random;

    // Start is called before the first frame update
    void Start()
    {
        random = Random.Range(0, 2);

        // Requires an object with this tag in the scene, and it is looked up only once.
        player = GameObject.FindGameObjectWithTag("UFOPosition");
        target = player.transform;

        body = GetComponent<Rigidbody2D>();
        movement = new Vector2();

        // The object removes itself seven seconds after starting, whatever it is doing.
        Destroy(gameObject, 7f);
    }

    // Update is called once per frame
    void Update()
    {
        enemies = GameObject.FindGameObjectsWithTag("EnemigoIniciado");
        // Stops within three units of the target: with the target at x 10, x 8 holds still and x 5
        // moves right. At exactly equal x neither branch runs and the previous input stays.
        if (transform.position.x < target.position.x)
        {
            if (transform.position.x > target.position.x - 3)
            {
                horizontalInput = 0;
            }
            else
            {
                horizontalInput = 1;
            }
        }
        else if (transform.position.x > target.position.x)
        {
            if (transform.position.x < target.position.x + 3)
            {
                horizontalInput = 0;
            }
            else
            {
                horizontalInput = -1;
            }
        }

        //Raycast
        RaycastHit2D rayo = Physics2D.Raycast(rayoCirculo.transform.position, rayoCirculo.transform.right, 7f, whatToHit);

        if (rayo.collider != null)
        {
            if (rayo.collider.gameObject.CompareTag("EnemigoIniciado"))
            {
                // Any tagged enemy on the ray applies 50 to 69 damage and a blood effect to every
                // tagged enemy found this frame, not only the one hit, and repeats each frame the
                // hit lasts.
                for (int i = 0; i < enemies.Length; i++)
                {
                    enemies[i].SendMessage("Hurt", Random.Range(50,70));
                    if (random == 0)
                    {
                        Instantiate(blood[0], enemies[i].transform.position, Quaternion.identity);
                    }
                    else if (random == 1)
                    {
                        Instantiate(blood[1], enemies[i].transform.position, Quaternion.identity);
                    }
                    else if (random == 2)
                    {
                        Instantiate(blood[2], enemies[i].transform.position, Quaternion.identity);
                    }
                }
            }
        }
    }

    void FixedUpdate()
    {
        // Reads the current velocity first so vertical motion is kept and only x is replaced.
        movement = body.velocity;
        movement.x = horizontalInput * walkSpeed;
        body.velocity = movement;
    }
}
