/*
 * On click, saves game state and loads the scene whose build index is level.
 */
using UnityEngine;

public class Temporal : MonoBehaviour {

	public int level;

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	void OnMouseDown(){
		EstadoJuego.estadojuego.Guardar();
		Application.LoadLevel(level);
	}
	
}
