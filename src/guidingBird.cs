/*
 * Runs the level-1 tutorial as a singleton reached through getInstance. The bird flies to posCo,
 * flips after 2 seconds, shows the first three steps and then unlocks clicks. Each showGuide
 * activates the guide child named by num, hides the previous one, restarts blinking on one of
 * obs_fade and increments num. goodsControll calls showGuide1 on accepted clicks, and cannotAct
 * blocks re-entry while a step is waiting. After the last steps the bird flies off and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class guidingBird : MonoBehaviour {

	Animator anim ;
	bool runfirst, runLast;

	public GameObject guides;
	public int num;
	public bool cannotAct;

	public static guidingBird instance;
	public Transform posCo;
	public bool isTut;

	IEnumerator nhapnhay;
	public GameObject[] obs_fade = new GameObject[4];
	// Use this for initialization
	void Start () {
		// On other levels instance is cleared, so goodsControll skips all tutorial checks.
		if (gameControll.this_level == 1) {
			if (instance == null) {
				instance = this;
			} else {
				Destroy (gameObject);
			}	
			isTut = true;
			// Clicks stay blocked until showGuildeFirst finishes.
			cannotAct = true;
		} else {
			
			gameObject.SetActive (false);
			instance = null;
		}
		anim = GetComponent<Animator> ();
		playAnim ("fly");
	}
	
	// Update is called once per frame
	void Update () {
		if (!runfirst) {
			transform.position = Vector3.MoveTowards (transform.position, posCo.transform.position, Time.deltaTime * 10);
			if(transform.position == posCo.transform.position ){
				runfirst = true;
				playAnim ("stop");
				Invoke ("changeScale", 2f);
				transform.GetChild (1).gameObject.SetActive (true);
			}
		}

		if (runLast) {
			transform.GetChild (1).gameObject.SetActive (false);
			// After Destroy, Unity's overloaded null check makes getInstance() test false.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(-11.6f,6,0), Time.deltaTime * 10);
			if (transform.position == new Vector3 (-11.6f, 6, 0)) {
				Destroy (gameObject);
				runLast = false;
			}
		}
	}

	void playAnim(string aName){
			anim.Play (aName);
	}

	void changeScale(){
		transform.localScale = new Vector3 (-1, 1, 1);
		StartCoroutine (showGuildeFirst ());

		// These lookups run after the coroutine's first 0.5 second wait has begun, so obs_fade is
		// filled before the first showGuide uses it.
		GameObject c = GameObject.Find ("Pos_226688").transform.FindChild ("port_111").gameObject;
		obs_fade [0] = c.transform.GetChild (0).GetChild (1).GetChild (0).gameObject;
		obs_fade [1] = c.transform.GetChild (1).GetChild (1).GetChild (0).gameObject;
		obs_fade [2] = c.transform.GetChild (2).GetChild (1).GetChild (0).gameObject;
		obs_fade [3] = GameObject.Find ("btnMove");
	}

	public void showGuide(){
		// Steps are children named "0" to "22".
		if (num >= 0 && num <= 22) {
			guides.transform.FindChild (num+"").gameObject.SetActive (true);
			if(num>=1){
				guides.transform.FindChild (num-1+"").gameObject.SetActive (false);
			
			}

			// Stopping the previous blink restores the default: the first three objects hidden and
			// the last one shown.
			if (nhapnhay != null) {
				StopCoroutine (nhapnhay);
				nhapnhay = null;
				obs_fade [0].gameObject.SetActive (false);
				obs_fade [1].gameObject.SetActive (false);
				obs_fade [2].gameObject.SetActive (false);
				obs_fade [3].gameObject.SetActive (true);
			}

			if (num == 2 || num == 5 || num == 10 || num == 12 || num == 17 || num == 19) {
				nhapnhay = fadeOb (obs_fade [1]);
				StartCoroutine (nhapnhay);
			}
			if (num == 13 || num == 15) {
				nhapnhay = fadeOb (obs_fade [0]);
				StartCoroutine (nhapnhay);
			}
			if (num == 7 || num == 9) {
				nhapnhay = fadeOb (obs_fade [2]);
				StartCoroutine (nhapnhay);
			}
			if (num == 4 || num == 6 || num == 8 || num == 11 || num == 14 || num == 16 || num == 18) {
				nhapnhay = fadeOb (obs_fade [3]);
				StartCoroutine (nhapnhay);
			}
			// Increments even when no blink matches, so num always points to the next step.
			num++;
		}

	}

	public void showGuide1(float times){
		StartCoroutine (showGuide2 (times));
	}

	public IEnumerator showGuide2(float times){
		Debug.Log (num +"--");
		// A second call during the wait does nothing.
		if (!cannotAct) {
			Debug.Log ("--"+num+"--");
			cannotAct = true;
			yield return new WaitForSeconds (times);
			showGuide ();
			// Step 3 leaves num at 4, so step 4 follows after 5 seconds without a click.
			if (num == 4) {
				yield return new WaitForSeconds (5f);
				showGuide ();
			}
			if (num == 21) {
				yield return new WaitForSeconds (5f);
				showGuide ();
				yield return new WaitForSeconds (5f);
				showGuide ();
				yield return new WaitForSeconds (2f);
				playAnim ("fly");
				runLast = true;
				transform.GetChild (1).gameObject.SetActive (false);
				showGuide ();
				guides.transform.FindChild ("22").gameObject.SetActive (false);
			}
			Debug.Log ("--"+num);
			cannotAct = false;
		}
	}

	IEnumerator showGuildeFirst(){
		yield return new WaitForSeconds (0.5f);
		showGuide ();
		yield return new WaitForSeconds (5f);
		showGuide ();
		yield return new WaitForSeconds (5f);
		showGuide ();
		cannotAct = false;
	}
	public static guidingBird getInstance(){
		return instance;
	}

	public IEnumerator fadeOb(GameObject ob){
		// Toggles ob every 0.5 seconds for ten cycles, about 10 seconds, ending early if ob
		// becomes null.
		int num = 0;
		while (num < 10) {
			if (ob != null) {
				yield return new WaitForSeconds (0.5f);
				ob.gameObject.SetActive (false);
				yield return new WaitForSeconds (0.5f);
				ob.gameObject.SetActive (true);
				num++;
			} else {
				yield break;
			}
		}
	}
}
