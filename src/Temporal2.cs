/*
 * On click, loads the scene whose build index is level, without saving.
 */
using UnityEngine;

public class Temporal2 : MonoBehaviour {
	
	public int level;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	void OnMouseDown(){
		Application.LoadLevel(level);
	}
}
