/*
 * While the player is inside this trigger, space or enter sets the inventory flag named by text to
 * true and shows firstPapire. Leaving the trigger hides firstPapire again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collision : MonoBehaviour {
	
	private bool pulsar;
	public string text;
	public GameObject firstPapire;

	
	
	void Update () {
		if (pulsar) {
			if ((Input.GetKeyDown ("space") || Input.GetKeyDown ("return") || Input.GetKeyDown ("enter"))){
				// Assigning through the dictionary indexer adds the key if it is missing, so text
				// does not need to be seeded by MainController.
				MainController.Instance.Inventary[text] = true;
				firstPapire.SetActive(true);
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
		//desaparecer icono//
		if (other.gameObject.tag == "Player") {
			pulsar = false;
			firstPapire.SetActive(false);
		}
	}
}
