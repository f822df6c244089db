/*
 * Plays a two-stage dissolve on the object "Slec_classic" when it is clicked. The click disables
 * its collider so it cannot fire again and enables the sand effect, whose Sand value Update raises
 * by half of deltaTime until it reaches 1, about 2 seconds. After 2 seconds VONG_XOAY swaps to the
 * black-hole effect, whose _Hole value rises by a tenth of deltaTime, so it takes about 10 seconds
 * to reach 1.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class chay_hieu_ung : MonoBehaviour {
	private GameObject Slec_classic;
	bool b_cc;
	bool b_cc_1;
	// Use this for initialization
	void Start () {
		Slec_classic = GameObject.Find ("Slec_Map").transform.Find ("Slec_classic").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (b_cc) {
			if (Slec_classic.GetComponent<_2dxFX_SandFX> ().Sand < 1) {
				Slec_classic.GetComponent<_2dxFX_SandFX> ().Sand = Slec_classic.GetComponent<_2dxFX_SandFX> ().Sand + Time.deltaTime / 2;
			}
		}
		if (b_cc_1) {
			if (Slec_classic.GetComponent<_2dxFX_BlackHole> ()._Hole < 1) {
				Slec_classic.GetComponent<_2dxFX_BlackHole> ()._Hole = Slec_classic.GetComponent<_2dxFX_BlackHole> ()._Hole + Time.deltaTime / 10;
			}
		}
	}
	void OnMouseDown(){
		if (this.name == "Slec_classic") {
			b_cc = true;
			Slec_classic.GetComponent<BoxCollider2D> ().enabled = false;
			Slec_classic.GetComponent<_2dxFX_SandFX> ().enabled = true;
			Invoke("VONG_XOAY",2f);
		}
	}
	void VONG_XOAY()
	{
		b_cc_1 = true;
		Slec_classic.GetComponent<_2dxFX_SandFX> ().enabled = false;
		Slec_classic.GetComponent<_2dxFX_BlackHole> ().enabled = true;
	}
}
