/*
 * Acts as a cooldown button. A click spawns the UFO prefab at positionUFO, then greys the button
 * out until its timer climbs back above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UFOButton : MonoBehaviour {

	public GameObject UFOPrefab;
	public GameObject positionUFO;
	private float timeEnabled;
	private float timeUFO;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		timeEnabled += Time.deltaTime;

		if(timeEnabled > 0)
		{
			gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			gameObject.GetComponent<CircleCollider2D>().enabled = true;
		}else if(timeEnabled < 0)
		{
			gameObject.GetComponent<SpriteRenderer>().color = new Color(0.15f,0.15f,0.15f,1f);
			gameObject.GetComponent<CircleCollider2D>().enabled = false;
		}
	}

	void OnMouseDown()
	{
		Instantiate(UFOPrefab, positionUFO.gameObject.transform.position, Quaternion.identity);
		// This gives about 100 seconds of cooldown, during which Update disables the collider so
		// clicks are ignored.
		timeEnabled = -100;
	}
}
