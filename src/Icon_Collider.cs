/*
 * Turns named icon objects on or off and enables or disables the 2D colliders of named objects,
 * matching each array entry by its GameObject name.
 */
using UnityEngine;

public class Icon_Collider : MonoBehaviour {
	public GameObject[] icon;
	public GameObject[] collider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void icon_controler(string a){
		foreach (GameObject i in icon) {
			// Every entry with a matching name is affected; no match does nothing.
			if (i.name == a) {
				i.gameObject.SetActive (true);
			}
		}
	}
	public void icon_controler_false(string a){
		foreach (GameObject i in icon) {
			if (i.name == a) {
				i.gameObject.SetActive (false);
			}
		}
	}
	public void collider_controler(string a){
		foreach (GameObject i in collider) {
			if (i.name == a) {
				// Each matching object must carry a Collider2D.
				i.gameObject.GetComponent<Collider2D>().enabled = true;
		
			}
		}
	}
	public void collider_controler_false(string a){
		foreach (GameObject i in collider) {
			if (i.name == a) {
				i.gameObject.GetComponent<Collider2D>().enabled = false;

			}
		}
	}
}
