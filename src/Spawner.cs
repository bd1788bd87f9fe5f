/*
 * Spawns the enemy prefab at this object's position after a random delay, and shortens that delay
 * in steps as time since level load grows. Each spawn resets the timer and draws the next delay
 * from the current step's range.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public GameObject enemigoPrefab;
	public float time;
	public float timeMinToSpawn;
	public float timeMaxToSpawn;
	public float temp;
	private Vector3 positionSpawn;
	public float timeMedium;
	public bool boolTime = true;
	
	void Start () 
	{

		positionSpawn.y = transform.position.y;
		positionSpawn.z = transform.position.z;

		// The first delay always uses the unshifted range.
		temp = Random.Range(timeMinToSpawn, timeMaxToSpawn);
	}
	
	void Update () 
	{
		if(boolTime){
			timeMedium += Time.deltaTime;
		}
		positionSpawn.x = transform.position.x + Random.Range(0,1);
		time += Time.deltaTime;

		// The time bands are under 200 s, 200 to 500, above 500 to 700, above 700 to 900, and
		// above 900.
		if(time > temp && Time.timeSinceLevelLoad < 200)
		{
			temp = Random.Range(timeMinToSpawn, timeMaxToSpawn);
			time = 0;
			Instantiate(enemigoPrefab,transform.position,Quaternion.identity);
		}

		else if(time > temp && Time.timeSinceLevelLoad >= 200 && Time.timeSinceLevelLoad <= 500 )
		{
			// From 200 s both bounds drop by 0.5, so a 3 to 5 range becomes 2.5 to 4.5. Later
			// bands subtract 1.5, 2 and 2.5.
			temp = Random.Range(timeMinToSpawn - 0.5f, timeMaxToSpawn - 0.5f);
			time = 0;
			Instantiate(enemigoPrefab,transform.position,Quaternion.identity);
		}
		else if(time > temp && Time.timeSinceLevelLoad > 500 && Time.timeSinceLevelLoad <= 700 )
		{
			temp = Random.Range(timeMinToSpawn - 1.5f, timeMaxToSpawn - 1.5f);
			time = 0;
			Instantiate(enemigoPrefab,transform.position,Quaternion.identity);
		}
		else if(time > temp && Time.timeSinceLevelLoad > 700 && Time.timeSinceLevelLoad <= 900 )
		{
			temp = Random.Range(timeMinToSpawn - 2f, timeMaxToSpawn - 2f);
			time = 0;
			Instantiate(enemigoPrefab,transform.position,Quaternion.identity);
		}
		else if(time > temp && Time.timeSinceLevelLoad > 900 )
		{
			temp = Random.Range(timeMinToSpawn - 2.5f, timeMaxToSpawn - 2.5f);
			time = 0;
			Instantiate(enemigoPrefab,transform.position,Quaternion.identity);
		}
	}
}
