/*
 * Moves the player with the arrow keys and sets up each room when it loads. Awake reads the origin
 * and destiny stored by Change_scene, makes door and lava colliders passable according to spells 1
 * and 3, and places the player at the entry matching the previous room. Movement runs only while
 * permitir is true, which the table scripts clear while an obstacle is held.
 */
using UnityEngine;

public class Movimiento_Player : MonoBehaviour
{
	public float speed = 3f;
	public bool permitir = true;
	public Animator animator;
	private GameObject[] doors;
	private GameObject[] lavas;

	/// <summary>
	/// Sets the walk parameter back to 0, the value mover also uses when no arrow key is held.
	/// </summary>
	void summoningEnd(){
		animator.SetInteger("walk", 0);
	}

	void Awake(){
		//Asignar una posicion determinada en cada sala dependiendo de la puerta por la que has salido//
		string origin = MainController.Instance.origin;
		string destiny = MainController.Instance.destiny;

		//Activar puertas spell_1//
		doors = GameObject.FindGameObjectsWithTag ("door");
		for (int i = 0; i < doors.Length; i++) {
			// Setting isTrigger to true makes the collider no longer block the player, so owning
			// i_spell_1 opens every active door tagged "door" in the room.
			doors [i].GetComponent<BoxCollider2D>().isTrigger = MainController.Instance.Inventary ["i_spell_1"];		
		}

		// Desactivar lava spell 3//

		lavas = GameObject.FindGameObjectsWithTag ("lava");
		for (int i = 0; i < lavas.Length; i++) {
			// Uses the same rule for active lava tagged "lava", driven by i_spell_3.
			lavas [i].GetComponent<BoxCollider2D>().isTrigger = MainController.Instance.Inventary ["i_spell_3"];		
		}
		
		// Both strings start empty, so in the first room no case matches and the position from the
		// scene is kept. An unlisted pair, such as destiny Room_7 from Room_3, also keeps the
		// scene's position.
		switch (destiny) {
		case "Room_2":
			if(origin.Equals("Room_1")){
				this.transform.position = new Vector3(0f,3f,0f);
			}
			if(origin.Equals("Room_3")){
				this.transform.position = new Vector3(0f,-3f,0f);
			}
			if(origin.Equals("Room_9")){
				this.transform.position = new Vector3(-3f,0f,0f);
			}
			
			break;
		case "Room_3":
			if(origin.Equals("Room_2")){
				this.transform.position = new Vector3(0f,1f,0f);
			}
			if(origin.Equals("Room_4")){
				this.transform.position = new Vector3(2f ,-1f,0f);
			}
			if(origin.Equals("Room_5")){
				this.transform.position = new Vector3(-2f,-1f,0f);
			}
			if(origin.Equals("Room_6")){
				this.transform.position = new Vector3(-3f,0f,0f);
			}
			
			break;
		case "Room_6":
			if(origin.Equals("Room_3")){
				this.transform.position = new Vector3(3f,0f,0f);
			}
			if(origin.Equals("Room_14")){
				this.transform.position = new Vector3(-1f ,-1f, 0f);
			}
			if(origin.Equals("Room_7")){
				this.transform.position = new Vector3(-3f,0f,0f);
			}
			
			break;
		case "Room_7":
			if(origin.Equals("Room_6")){
				this.transform.position = new Vector3(3f,0f,0f);
			}
			if(origin.Equals("Room_8")){
				this.transform.position = new Vector3(0f ,3f,0f);
			}
			
			break;
		case "Room_9":
			if(origin.Equals("Room_2")){
				this.transform.position = new Vector3(3,0.55f,0f);
			}
			if(origin.Equals("Room_10")){
				this.transform.position = new Vector3(0f,2.5f,0f);
			}
			if(origin.Equals("Room_secret_1")){
				this.transform.position = new Vector3(2.16f,0.585f,0f);
			}
			
			break;
		case "Room_10":
			if(origin.Equals("Room_9")){
				this.transform.position = new Vector3(-1,-1,0);
			}
			if(origin.Equals("Room_11")){
				this.transform.position = new Vector3(-2,1,0);
			}
			
			break;
		case "Room_11":
			if(origin.Equals("Room_10")){
				this.transform.position = new Vector3(3,-1.24f,0);
			}
			if(origin.Equals("Room_12")){
				this.transform.position = new Vector3(-3,-1.24f,0);
			}
			if(origin.Equals("Room_13")){
				this.transform.position = new Vector3(0,1.82f,0);
			}
			
			break;
		case "Room_secret_1":
			if(origin.Equals("Room_9")){
				this.transform.position = new Vector3(1f,0f,0f);
			}
			if(origin.Equals("Room_secret_2")){
				this.transform.position = new Vector3(2f,0f,0f);
			}
			
			break;
		}
	}

		void FixedUpdate ()
	{	
		if (permitir) {
			mover ();
		}	
	}

	private void mover()
	{
		if (permitir) {

				// While walk is 5, all movement input is ignored. Nothing in this script sets the
				// value 5.
				if (animator.GetInteger ("walk") == 5) {
						return;
				}
				// Only one direction applies per step, checked in the order left, right, up, down,
				// so diagonal movement cannot happen. The branches set walk to 3, 4, 2 and 1, and
				// 0 when no key is held.
				if (Input.GetKey (KeyCode.LeftArrow)) {
					animator.SetInteger ("walk", 3);
						// With speed 3 and the default 0.02 fixed step, each physics step moves
						// the player 0.06 units.
						this.transform.position += Vector3.left * speed * Time.deltaTime;
				} else if (Input.GetKey (KeyCode.RightArrow)) {
					animator.SetInteger ("walk", 4);
						this.transform.position += Vector3.right * speed * Time.deltaTime;
				} else if (Input.GetKey (KeyCode.UpArrow)) {
					animator.SetInteger ("walk", 2);
						this.transform.position += Vector3.up * speed * Time.deltaTime;
				} else if (Input.GetKey (KeyCode.DownArrow)) {
					animator.SetInteger ("walk", 1);
						this.transform.position += Vector3.down * speed * Time.deltaTime;
				} else {
					animator.SetInteger ("walk", 0);
				}
		}
	}
}
