/*
 * Loads the scene named by level when the player enters this trigger. Before loading, it records
 * origin and level in MainController so Movimiento_Player can place the player in the new room.
 */
using UnityEngine;

public class Change_scene : MonoBehaviour {

	public string level;
	public string origin;

	void OnTriggerEnter2D(Collider2D other){
		// Pasar de sala//
		if (other.gameObject.tag == "Player") {
			change_level();
		}
	}

	private void change_level(){
		MainController.Instance.origin = origin;
		MainController.Instance.destiny = level;
		Application.LoadLevel (level);
	}

}
