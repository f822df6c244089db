/*
 * Moves a clickable character between shore ports and boat seats, and toward another character
 * when told to eat it. OnMouseDown chooses the destination: a free seat from gc.getFreeSitOb when
 * on shore and gc.checkBoatPort(port) allows it, or a port slot when on the boat and gc.canToPort
 * allows it. Setting moving hands control to Update, which walks with MoveTowards and, on arrival,
 * resets the sprite and calls back into gc. While gameControll.guiding is set, Update walks to
 * targetGuilde instead and advances the guide through gc.runningGuideStep. During the tutorial,
 * guidingBird decides which clicks are accepted.
 */
using UnityEngine;
using UnityEngine.UI;


public class goodsControll : MonoBehaviour {
	/// <summary>
	/// Orders 1, 2 and 11 never get the walk animation, and order 8 has its first child shifted
	/// while walking and put back to zero on arrival.
	/// </summary>
	public int order;
	public string food;

	Animator anim;

	public Vector3 targetPos;
	public Vector3 targetGuilde;
	public bool moving;

	public float speed;
	/// <summary>
	/// Used as a 1-based index into gc.ports_2 (port - 1), and set to 0 on a character that has
	/// been eaten.
	/// </summary>
	public int port;
	public bool onBoat;
	bool goToEat;

	public gameControll gc;
	/// <summary>
	/// When the eaten target has this false, gc.loose is started.
	/// </summary>
	public bool notNeed;

	public int portGuide;

	GameObject tar;

	public Transform sailor;

	public AudioClip selectClip, eatClip, walkClip;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		speed = 5;
		sailor = GameObject.Find ("sailor").transform;
		// Keeps the click marker hidden until a move begins.
		transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (false);
		this.transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameControll.guiding) {
			if (moving) {
				transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (true);
				SoundController.GetInstance ().playEffect(walkClip);
				float sc = 1;
				// sc mirrors the sprite to face the target: a target to the left gives -1.
				if (targetPos.x < transform.position.x) {
					sc = -1;
				}
				if (onBoat) {
					// Seats sit on the boat, so facing is combined with the sailor's flip: target
					// left (-1) with sailor scale -1 gives 1.
					sc *= sailor.transform.localScale.x;
				}
				transform.localScale = new Vector3 (sc, 1, 1);
				if (!goToEat) {
					// MoveTowards never overshoots, so the exact equality check below is
					// eventually met.
					transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * speed);
					if (transform.position == targetPos) {
						transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (false);
						moving = false;

						transform.localScale = new Vector3 (1, 1, 1);
						runAnim ("idle");

						if (order == 8) {
							// Undoes the offset added when the walk started.
							transform.GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
						}

						if (!onBoat) {
							if (port == 2 || port == 3) {
								gc.sortGoods ();
							} else {
								gc.sortGoods ();
							}
						
						} else {
							gc.btnWalk.SetActive (false);
							// The seat's name must parse as an integer, or int.Parse throws; this
							// replaces the temporary order 20 set at the start of the walk.
							transform.FindChild ("idle").GetComponent<SpriteRenderer> ().sortingOrder = int.Parse(transform.parent.name);
						}
					}
				} else {
					transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (false);
					transform.localScale = new Vector3 (sc, 1, 1);
					transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * speed);
					if (transform.position == targetPos) {
						SoundController.GetInstance ().playEffect(eatClip);
						moving = false;
						goToEat = false;
						runAnim ("eat");
						if (order == 8) {
							transform.GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
						}

						// tar was stored by eating before this branch could run.
						if (!tar.GetComponent<goodsControll>().notNeed) {
							tar.GetComponent<goodsControll> ().port = 0;
							tar.SetActive (false);
							// The coroutine runs on this component, so it stops if this object is
							// disabled or destroyed.
							StartCoroutine (gc.loose ());
							Debug.Log ("end game");
						} else {
							tar.GetComponent<goodsControll> ().port = 0;
							tar.SetActive (false);
						}
					}
				}
			}
		} else {
			// !!!GUIDE
			if (moving) {
				float sc = 1;
				transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (true);
				if (targetGuilde.x < transform.position.x) {
					sc = -1;
				}
				// quay đầu theo thuyền
				if (!transform.parent.name.Contains ("port")) {
					sc *= sailor.transform.localScale.x;
				}
				transform.localScale = new Vector3 (sc, 1, 1);
				// di chuyển
				transform.position = Vector3.MoveTowards (transform.position, targetGuilde, Time.deltaTime * speed*1.5f);
				if (transform.position == targetGuilde) {
					transform.FindChild ("nut_click").GetChild (0).gameObject.SetActive (false);
					moving = false;
					runAnim ("idle");
					if (order == 8) {
						transform.GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
					}
					gc.runningGuideStep ();
				}
			}
		}
	}

	public void setPos(Vector3 pos){
		transform.position = pos;
	}

	/// <summary>
	/// Does nothing on objects without an Animator.
	/// </summary>
	public void runAnim(string animation){
		if (anim != null) {
			anim.Play (animation);
		}
	}

	void OnMouseDown(){
		// Check guide 
		if(guidingBird.getInstance()){
			if (guidingBird.getInstance ().isTut) {
				if (guidingBird.getInstance ().cannotAct) {
					return;
				}
				if (guidingBird.getInstance ().num == 3 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 6 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 8 & order == 7) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 10 & order == 7) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 11 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 13 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 14 & order == 2) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 16 & order == 2) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 18 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				}
				else if (guidingBird.getInstance ().num == 20 & order == 5) {
					guidingBird.getInstance ().showGuide1 (1f);
				} 
				else {
					return;
				}
			}
		}
		if (!gameControll.gamePause && !gameControll.guiding) {
			if (!moving) {
				SoundController.GetInstance ().playEffect(selectClip);
				if (!onBoat) {
					if (gc.checkBoatPort (port)) {
						
						GameObject ob = gc.getFreeSitOb ();
						// With no free seat, the click only plays the select sound.
						if (ob != null) {
							
							// Reparenting first makes the seat's world position the walk target
							// and lets the character ride with the boat.
							transform.parent = ob.transform;
							targetPos = transform.parent.position;
							ob.GetComponent<posStay> ().hadGoods = true;
							onBoat = true;
							moving = true;
							// Draws the walker above the others until it arrives.
							transform.FindChild ("idle").GetComponent<SpriteRenderer> ().sortingOrder = 20;
							if (order != 1 && order != 2 && order != 11) {
								runAnim ("walk");
								if (order == 8) {
									transform.GetChild (0).transform.localPosition += new Vector3 (-3, -1, 0);
								}
							}
						}
					}
				} else {
					if (gc.canToPort ()) {
						// Frees the seat before leaving so getFreeSitOb can hand it out again.
						transform.parent.GetComponent<posStay> ().hadGoods = false;
	
						port = gc.getPortBoat ();
						transform.parent = gc.ports_2 [port - 1].transform;
						targetPos = gc.getPortPosition (port - 1, gameObject);
						moving = true;
						onBoat = false;
						transform.FindChild ("idle").GetComponent<SpriteRenderer> ().sortingOrder = 20;
						if (order != 1 && order != 2 && order != 11) {
							runAnim ("walk");
							if (order == 8) {
								transform.GetChild (0).transform.localPosition += new Vector3 (-3, -1, 0);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only sets state; Update's goToEat branch does the walking and the eating on arrival.
	/// </summary>
	public void eating(GameObject tar){
		targetPos = tar.transform.position;
		goToEat = true;
		moving = true;
		if ( order != 1 && order != 2 && order != 11) {
			runAnim ("walk");

			if (order == 8) {
				// Unlike the (-3, -1, 0) shift used for seat and port moves, eating shifts only
				// down; arrival resets both to zero.
				transform.GetChild (0).transform.localPosition += new Vector3 (0, -1, 0);
			}
		}
		this.tar = tar;
	}
}
