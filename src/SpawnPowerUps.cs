/*
 * Spawns one power-up prefab at random intervals, a little to the right of this object. Start
 * draws the first delay and pick through ChangeRandom. Update counts up time, and once it passes
 * the delay it creates the picked prefab, resets the timer and draws again.
 */
using UnityEngine;

public class SpawnPowerUps : MonoBehaviour {

	public GameObject powerUpHealthPrefab;
	public GameObject powerUpDaggerPrefab;
	public GameObject powerUpEarthPrefab;
	public GameObject powerUpEscopetaPrefab;
	public GameObject powerUpMetraPrefab;
	public GameObject powerUpCañonPrefab;
	public GameObject powerUpFirePrefab;

	public Vector3 positionPowerUp;

	private float time;

	private float timeEarth;
	private float timeDagger;
	private float timeEscopeta;
	private float timeMetra;
	private float timeCañon;

	private int random;
	private int randomNumber;

	private int randomEarth;
	private int randomDagger;
	private int randomEscopeta;
	private int randomMetra;
	private int randomCañon;

	// Use this for initialization
	void Start () {
		ChangeRandom();
	}
	
	// Update is called once per frame
	void Update () {

		// The offset is an integer from 0 to 49, because the int overload of Random.Range excludes
		// its upper bound. It is redrawn every frame.
		positionPowerUp.x = transform.position.x + Random.Range(0,50);
		positionPowerUp.y = transform.position.y;
		positionPowerUp.z = transform.position.z;

		time += Time.deltaTime;
		timeEarth += Time.deltaTime;
		timeDagger += Time.deltaTime;
		timeEscopeta += Time.deltaTime;
		timeMetra += Time.deltaTime;
		timeCañon += Time.deltaTime;

		// random is an int from 5 to 9, so with random = 7 a power-up appears once more than 7
		// seconds have passed.
		if(time > random)
		{
			if(randomNumber == 0)
			{
				Instantiate(powerUpHealthPrefab,positionPowerUp, Quaternion.identity);
			}
			else if(randomNumber == 1)
			{
				Instantiate(powerUpEarthPrefab,positionPowerUp,Quaternion.identity);
			}
			else if(randomNumber == 2)
			{
				Instantiate(powerUpDaggerPrefab,positionPowerUp,Quaternion.identity);
			}
			else if(randomNumber == 3)
			{
				Instantiate(powerUpEscopetaPrefab, positionPowerUp, Quaternion.identity);
			}
			else if(randomNumber == 4)
			{
				// Picks 4 and 5 depend on the level. When the level check fails nothing spawns,
				// but the timer still resets, so that cycle yields no power-up.
				if(EstadoJuego.estadojuego.level > 3){
					Instantiate(powerUpMetraPrefab, positionPowerUp, Quaternion.identity);
				}
			}
			else if(randomNumber == 5)
			{
				if(EstadoJuego.estadojuego.level > 5){
					Instantiate(powerUpCañonPrefab, positionPowerUp, Quaternion.identity);
				}
			}
			else if(randomNumber == 6)
			{
				Instantiate(powerUpFirePrefab, positionPowerUp, Quaternion.identity);
			}
			time = 0;
			ChangeRandom();
		}
	}

	void ChangeRandom(){
		random = Random.Range(5,10);
		// Seven outcomes, 0 to 6, each matching one branch in Update.
		randomNumber = Random.Range(0,7);
	}
}
