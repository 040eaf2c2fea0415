using UnityEngine;

public class ui_start : MonoBehaviour {

	public string i_name;
	SpriteRenderer mySpr;

	// Use this for initialization
	void Start () {
		mySpr = this.gameObject.GetComponent<SpriteRenderer>();
		// Throws if i_name is not an inventory key.
		mySpr.enabled = MainController.Instance.Inventary[i_name];
	}
	
	// Update is called once per frame
	void Update () {
	
		// Only ever turns the sprite on, never off again.
		if (MainController.Instance.Inventary [i_name]) {
			mySpr.enabled = MainController.Instance.Inventary[i_name];
		}
	}
}
