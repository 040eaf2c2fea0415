using UnityEngine;

public class Torch : MonoBehaviour {



	private bool pulsar;

	public Animator animator;

	public AudioSource door_sound;

	public GameObject door; //Puerta a abrir

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		if (pulsar) {
			if ((Input.GetKeyDown ("space") || Input.GetKeyDown ("return") || Input.GetKeyDown ("enter"))) {

				// Making the door a trigger lets the player pass; the press repeats harmlessly.
				door.GetComponent<BoxCollider2D>().isTrigger = true;
				
				// change sprite animation-
				animator.SetBool ("Open", true);
				door_sound.Play ();

			}
		}
	}


	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			pulsar = true;
			//Aparecer icono//
		}
		
	}
	
	void OnTriggerExit2D(Collider2D other){

		if (other.gameObject.tag == "Player") {
			pulsar = false;
			//desaparecer icono//
		}
	}

}
