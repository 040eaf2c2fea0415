/*
 * Shows an item lying in a room only while its floor_item inventory entry is true. When the player
 * is inside its trigger and owns recipe_father, space moves the item into the player's i_ entry
 * and destroys the object.
 */
using UnityEngine;

public class Item_show : MonoBehaviour {

	public string floor_item; //nombre del item
	public string recipe_father; //Receta necesaria para el item//

	private bool pulsar;

	void Start(){
		// Reading a missing key throws, so floor_item and recipe_father must match keys seeded by
		// MainController.
		if (MainController.Instance.Inventary [floor_item]) {
			this.gameObject.SetActive(true);
		} else {
			this.gameObject.SetActive(false);
		}
	}

	void Update () {
				if (pulsar && MainController.Instance.Inventary [recipe_father]) {
						if (Input.GetKeyDown ("space")) {
								// For example, floor_item "key" sets i_key to true and key to
								// false, so Start hides the item on later visits to the room.
								MainController.Instance.Inventary ["i_" + floor_item] = true; // recoger item
								MainController.Instance.Inventary [floor_item] = false;
								Destroy (this.gameObject);
						}
				}
	}
/////////////////////Icono de busqueda////////////////////
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			//Aparecer icono//
			pulsar = true;
		}

	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			//desaparecer icono//
			pulsar = false;
		}
	}
}
