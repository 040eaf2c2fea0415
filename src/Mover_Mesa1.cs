/*
 * Works like the table toggle in Mover_Mesa but drives a Mover1 component. With i_spell_2 owned
 * and the player at the trigger, space clears the player's permitir and sets mov.mover. Pressing
 * space again restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mover_Mesa1 : MonoBehaviour {
	
	
	
	public bool pulsar;
	public Mover1 mov;
	public Movimiento_Player mov_Play;
	
	public bool comprobar = true;
	
	
	void Update () {
		if (MainController.Instance.Inventary["i_spell_2"]){
			
			if(Input.GetKeyDown("space")){
				// Releasing needs no proximity; grabbing needs the player at the trigger.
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
