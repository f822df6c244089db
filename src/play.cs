/*
 * Handles clicks on named menu sprites: OnMouseDown branches on the object's name to load scenes,
 * page categories, show lock messages or start a pack selection. In build indexes 1 and 4, Start
 * greys out and blocks locked pack cards. Picking an unlocked pack sets selectedThis, so Update
 * plays a sand dissolve and starts a timed Invoke chain through twist and black-hole effects on
 * children 0 and 1. The chain ends in CHUYEN, which stores the pack index and loads build index 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class play : MonoBehaviour {
	private GameObject Slec_classic_1;
	private GameObject Slec_classic_Cat, Slec_classic_Cat_Xoay, Slec_combo, Slec_Thief, Slec_Thief_Cat, Slec_Thief_Cat_Xoay;
	private GameObject Slec_Queen, Slec_Queen_Cat, Slec_Queen_Cat_Xoay;
	private  Icon_Collider Click_all;
	private bool selectedThis;
	public bool cannotClick;
	private cateControll cateController;
	// Use this for initialization
	void Start () {

		// cateController is only looked up here, in build indexes 1 and 4, and is used by the
		// category and text paging clicks.
		if (SceneManager.GetActiveScene ().buildIndex == 1 || SceneManager.GetActiveScene ().buildIndex == 4) {
			cateController = GameObject.Find("GC").GetComponent<cateControll>();
			int xx = PlayerPrefs.GetInt ("level_open_pack1");
			int yy = PlayerPrefs.GetInt ("level_open_pack2");
			int zz = PlayerPrefs.GetInt ("level_open_pack3");
			if (this.name == "Slec_combo") {
				this.GetComponent<SpriteRenderer> ().color = Color.gray;
				cannotClick = true;
			}
			// Thief stays locked while level_open_pack1 is 5 or less: a stored 5 keeps it grey and
			// blocked, while 6 opens it. Combo and Queen are locked whatever is stored.
			if (xx <= 5 && this.name == "Slec_Thief") {
				this.GetComponent<SpriteRenderer> ().color = Color.gray;
				cannotClick = true;
			}
			if (this.name == "Slec_Queen") {
				this.GetComponent<SpriteRenderer> ().color = Color.gray;
				cannotClick = true;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Sand grows by half the frame time, so it reaches 1 about two seconds after selection.
		// While it is below 1, the start of the chain is scheduled 2 seconds out.
		if (selectedThis && this.GetComponent<_2dxFX_SandFX>().Sand<1) {
			this.GetComponent<_2dxFX_SandFX>().Sand += Time.deltaTime / 2;
			Invoke("XOAY_Slec_Classic",2);
		}
	}
	/// <summary>
	/// Chain timing: the twist child shows at once, XOAY_DEU follows after 0.2s, CAT_XOAY 2s later,
	/// MO 2s later and CHUYEN 3s later. Each step changes its effect values once by half a frame's
	/// time.
	/// </summary>
	void XOAY_Slec_Classic()
	{
		this.transform.GetChild (0).gameObject.SetActive (true);
		this.transform.GetChild (0).gameObject.GetComponent<_2dxFX_Twist> ().enabled = true;
		this.GetComponent<_2dxFX_SandFX> ()._Alpha -= Time.deltaTime / 2;
		Invoke ("XOAY_DEU", 0.2f);
	}
	void XOAY_DEU()
	{
		this.transform.GetChild (0).GetComponent<_2dxFX_Twist>().Distortion += Time.deltaTime / 2;
		Invoke ("CAT_XOAY", 2);
	}
	void CAT_XOAY()
	{
		this.transform.GetChild (1).gameObject.SetActive (true);
		this.transform.GetChild (0).GetComponent<_2dxFX_Twist> ()._Alpha -= Time.deltaTime/2;
		this.transform.GetChild (1).GetComponent<_2dxFX_BlackHole> ().enabled = true;
		this.transform.GetChild (1).GetComponent<_2dxFX_BlackHole> ().Distortion += Time.deltaTime / 2;
		this.transform.GetChild (1).GetComponent<_2dxFX_BlackHole> ().Speed -= Time.deltaTime / 2;
		Invoke ("MO", 2);
	}
	void MO()
	{
		this.transform.GetChild (0).gameObject.SetActive (false);
		this.transform.GetChild (1).GetComponent<_2dxFX_BlackHole> ()._Hole += Time.deltaTime/2;
		Invoke ("CHUYEN", 3);
	}
	void OnMouseDown(){
		// Clicks are ignored while the category screen is paused or a stringWriter message is
		// showing. Otherwise the button sound plays after whichever branch ran.
		if (cateControll.isPause) {
			return;
		}
		if (stringWriter.show) {
			return;
		}
		if (this.name == "play") {
			loadingScenes.getIntance ().loadingScene (1);
		} else if (this.name == "next_cate") {
			cateController.changeCatePage (1);

		} else if (this.name == "back_cate") {
			cateController.changeCatePage (-1);
		} else if (this.name == "Start_Classic") {
			GameObject NEN_Guide = GameObject.Find ("Button").transform.FindChild ("NEN").gameObject;
			NEN_Guide.SetActive (true);
			GameObject Start_Classic = GameObject.Find ("Guide_Classic");
			Start_Classic.SetActive (false);
			GameObject MAPS_Classic = GameObject.Find ("MAPS_Classic").transform.FindChild ("Canvas").gameObject;
			MAPS_Classic.SetActive (true);
		}
		else if (this.name == "Slec_classic") {
			ARRROWWW ();
			selectedThis = true;
			// Turns off this card's collider and the sibling card at index 1, so no second
			// selection can start during the animation.
			this.GetComponent<BoxCollider2D>().enabled = false;
			this.transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
			this.GetComponent<_2dxFX_SandFX> ().enabled = true;
		}
		else if (this.name == "Slec_combo") {
			GameObject textOpen = GameObject.Find ("textOpen");
			textOpen.transform.FindChild("1").GetComponent<stringWriter> ().showText ();
		}
		else if (this.name == "Slec_Thief") {
			if (cannotClick == false) {
				ARRROWWW ();
				selectedThis = true;
				this.GetComponent<BoxCollider2D> ().enabled = false;
				// Same guard as the classic card, but here the sibling turned off is parent child
				// 3.
				this.transform.parent.GetChild (3).GetComponent<BoxCollider2D> ().enabled = false;
				this.GetComponent<_2dxFX_SandFX> ().enabled = true;
			} else {
				GameObject textOpen = GameObject.Find ("textOpen");
				textOpen.transform.FindChild ("3").GetComponent<stringWriter> ().showText ();
			}
		} else if (this.name == "Slec_Queen") {
			GameObject textOpen = GameObject.Find ("textOpen");
			textOpen.transform.FindChild("4").GetComponent<stringWriter> ().showText ();
		} else if (this.name == "NEXT") {
			cateController.showText (1, 1f);
		} else if (this.name == "BACK") {
			cateController.showText (-1, 1f);
		} else if (this.name == "START") {
			// START and SKIP both notify the ad script before loading build index 3.
			GoogleMobileAdsDemoScript.onClick ();
			loadingScenes.getIntance ().loadingScene (3);
		}
		else if (this.name == "SKIP") {
			GoogleMobileAdsDemoScript.onClick ();

			loadingScenes.getIntance ().loadingScene (3);
		}
		SoundController.GetInstance().playButtonSound();
	}
	void CHUYEN()
	{
		if (selectedThis == true) {
			if(selectedThis == true)
			{
				iTween.FadeTo (this.transform.parent.gameObject, 0, 2);
				if(this.name == "Slec_classic")
				{
					// Pack index follows the card name: classic 0, combo 1, thief 2 and queen 3.
					// Build index 2 is loaded after it is set.
					selectMapControll.packIndex = 0;
					loadingScenes.getIntance ().loadingScene (2);
				}
				else if(this.name == "Slec_combo")
				{
					selectMapControll.packIndex = 1;
					loadingScenes.getIntance ().loadingScene (2);
				}
				else if(this.name == "Slec_Thief")
				{
					selectMapControll.packIndex = 2;
					loadingScenes.getIntance ().loadingScene (2);
				}else if(this.name == "Slec_Queen")
				{
					selectMapControll.packIndex = 3;
					loadingScenes.getIntance ().loadingScene (2);
				}
				Invoke ("TAT_HET", 3);
				// Cleared so a later call of CHUYEN from this object cannot load the scene again.
				// Update also stops advancing the dissolve.
				selectedThis = false;
			}
		}
	}
	void TAT_HET()
	{
		// Hides every card under the shared parent, this one included.
		foreach (Transform child in this.transform.parent) {
			child.gameObject.SetActive (false);
		}
	}
	void ARRROWWW()
	{
		// Turns off all children of the object named Arrow.
		Transform theARROW = GameObject.Find ("Arrow").transform;
		foreach (Transform child in theARROW) {
			child.gameObject.SetActive (false);
		}
	}
}
