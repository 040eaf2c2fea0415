/*
 * Once i_spell_2 is owned, space switches control between the player and a Mover obstacle.
 * comprobar is true while the player walks. Grabbing clears the player's permitir and sets the
 * obstacle's mover flag, and releasing reverses both.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mover_Mesa : MonoBehaviour {
	

	
	public bool pulsar;
	public Mover mov;
	public Movimiento_Player mov_Play;
	
	public bool comprobar = true;


	void Update () {
		if (MainController.Instance.Inventary["i_spell_2"]){

				if(Input.GetKeyDown("space")){
					// Releasing works from anywhere; grabbing needs the player at the trigger.
					if(comprobar == false){
						mov_Play.permitir = true;
						comprobar = true;
						this.mov.mover = false;
					} else if(pulsar == true){
						mov_Play.permitir = false;
						comprobar = false;
						this.mov.mover = true;
					}
				}
		} 
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			//Aparecer icono//
			pulsar = true;
		}
		
	}
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			pulsar = false;
		}
	}

}
