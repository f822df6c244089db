/*
 * Moves the camera with the sailor along x and, for a given port, jumps it to that port's marker
 * and shows that port's pair of fish; y and z stay at 1.86 and -10.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour {
	public Transform sailor;
	public bool moving;
	public Transform posCam;
	public GameObject[] fish;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (moving == true) {
			// Follows only while camera x is in [0, 35); outside that range the camera stays put
			// until setPosBySailor moves it.
			if (transform.position.x >= 0) {
				if (transform.position.x < 35) {
					transform.position = new Vector3 (sailor.transform.position.x,1.86f,-10f);
				}
			}
		}
	}

	public void setPosBySailor(int port){
		// Ports 1, 2 and 3 show fish 0–1, 2–3 and 4–5; any other port leaves the fish unchanged.
		if (port == 1) {
			fish [0].gameObject.SetActive (true);
			fish [1].gameObject.SetActive (true);
			fish [2].gameObject.SetActive (false);
			fish [3].gameObject.SetActive (false);
			fish [4].gameObject.SetActive (false);
			fish [5].gameObject.SetActive (false);
		} else if (port == 2) {
			fish [0].gameObject.SetActive (false);
			fish [1].gameObject.SetActive (false);
			fish [2].gameObject.SetActive (true);
			fish [3].gameObject.SetActive (true);
			fish [4].gameObject.SetActive (false);
			fish [5].gameObject.SetActive (false);
		} else if (port == 3) {
			fish [0].gameObject.SetActive (false);
			fish [1].gameObject.SetActive (false);
			fish [2].gameObject.SetActive (false);
			fish [3].gameObject.SetActive (false);
			fish [4].gameObject.SetActive (true);
			fish [5].gameObject.SetActive (true);
		}
		// The posCam child named after the port, for example "2", gives the target x.
		Vector3 posCam = this.posCam.transform.FindChild (port.ToString ()).transform.position;
		transform.position = new Vector3 (posCam.x,1.86f,-10f);
	}

}
