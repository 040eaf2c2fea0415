/*
 * Moves an obstacle up and down with the arrow keys while mover is true. After each moving step it
 * saves the position into MainController, and Awake restores it from there. tipo_obstaculo picks
 * the saved slot: muro or pasadizo.
 */
using UnityEngine;

public class Mover : MonoBehaviour {


	public bool mover;
	public string tipo_obstaculo;

	public float speed = 3f;

	
	// Use this for initialization
	void Awake ()
	{
		if (tipo_obstaculo.Equals ("muro")) {
			this.transform.position = MainController.Instance.posic_obstaculo;
		} else if (tipo_obstaculo.Equals ("pasadizo")) {
			this.transform.position = MainController.Instance.posic_obstaculo_2;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (mover) {
				if (Input.GetKey (KeyCode.UpArrow)) {
						// The bound is checked before moving, so one step can pass it. For
						// example, at y 2.49 with speed 3 and a 0.02 fixed step, the obstacle ends
						// at 2.55.
						if (this.transform.position.y <= 2.5) {
								this.transform.position += Vector3.up * speed * Time.deltaTime;
						}
				} else if (Input.GetKey (KeyCode.DownArrow)) {

						if (this.transform.position.y >= -2.5) {
								this.transform.position += Vector3.down * speed * Time.deltaTime;

						}
				}

				if (tipo_obstaculo.Equals ("muro")) {
					MainController.Instance.posic_obstaculo = this.transform.position; // SAVE
				} else if (tipo_obstaculo.Equals ("pasadizo")) {
					MainController.Instance.posic_obstaculo_2 = this.transform.position;
				}
		}
	}
}
