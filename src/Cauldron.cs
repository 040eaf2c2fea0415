/*
 * Crafts spells when the player stands in the cauldron's trigger and presses space. Each press
 * tests four recipes against the shared MainController inventory and grants at most one spell. The
 * pulsar flag is set and cleared by the trigger callbacks and gates the key check. Granting the
 * fourth spell can also deactivate the door found in Awake.
 */
using UnityEngine;

public class Cauldron : MonoBehaviour {
	private bool pulsar;
	private GameObject Final_door;

	// Use this for initialization
	void Awake () {
		// Looked up only once. FindGameObjectWithTag returns only active objects, so the final
		// door must be active when the cauldron wakes.
		Final_door = GameObject.FindGameObjectWithTag ("final_door");
	}
	
	// Update is called once per frame
	void Update () {
		if (pulsar && Input.GetKeyDown ("space")) {
			// Because this is an else-if chain, one press grants only the first unowned spell
			// whose three i_ ingredients are held. For example, holding key, bone, stone, wood,
			// glove and rope gives spell 1 on the first press and spell 2 on the next.
			if (!MainController.Instance.Inventary ["i_spell_1"] && MainController.Instance.Inventary ["i_key"] && MainController.Instance.Inventary ["i_bone"] && MainController.Instance.Inventary ["i_stone"]) {
				MainController.Instance.Inventary ["i_spell_1"] = true;
			} else if (!MainController.Instance.Inventary ["i_spell_2"] && MainController.Instance.Inventary ["i_wood"] && MainController.Instance.Inventary ["i_glove"] && MainController.Instance.Inventary ["i_rope"]) {
				MainController.Instance.Inventary ["i_spell_2"] = true;
			} else if (!MainController.Instance.Inventary ["i_spell_3"] && MainController.Instance.Inventary ["i_mushroom"] && MainController.Instance.Inventary ["i_eye"] && MainController.Instance.Inventary ["i_feather"]) {
				MainController.Instance.Inventary ["i_spell_3"] = true;
			} else if (!MainController.Instance.Inventary ["i_spell_4"] && MainController.Instance.Inventary ["i_powder"] && MainController.Instance.Inventary ["i_salt"] && MainController.Instance.Inventary ["i_scissors"]) {
				MainController.Instance.Inventary ["i_spell_4"] = true;
				// Reads the spell_4 entry, which is a separate key from the i_spell_4 set just
				// above. MainController seeds it as false.
				if(MainController.Instance.Inventary ["spell_4"] == false){
					Final_door.SetActive(false);
				}
			}
		}
	}


	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			pulsar = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			pulsar = false;
		}
	}
}
