using UnityEngine;

public class start_menu : MonoBehaviour {

	//nombre de la accion que hace cada boton//
	public string acction;
	//Audio//
	public AudioSource audioSource;
	 


	// Use this for initialization
	void Start () {
		if (audioSource != null) {
						// Keeps the menu music playing after loading the first room.
						DontDestroyOnLoad (audioSource.gameObject);
				}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		// Action strings must be exactly "play" or "exit"; anything else does nothing.
		if (acction.Equals("play")) {
			//Cambio de pagina
			
			Application.LoadLevel("Room_1");


		} else if (acction.Equals("exit")) {
			//Cierra juego
			
			Application.Quit();

		}
	}
}
