/*
 * Moves a boat-and-sailor object between numbered ports along the x axis. changeVel either gives
 * the Rigidbody2D a velocity toward the neighbouring port or, between ports 2 and 3 or 3 and 4,
 * hands over to walkOnPort so the sailor crosses on foot. OnTriggerEnter2D ends both kinds of
 * trip: a "port" trigger whose name matches the target stops sailing, and a "walkStop" trigger
 * restores the sitting child and snaps the boat to a posStopStart point. The shared fields
 * currentPort, portNext, moving, walking, posStop and dirSortGood carry the state between these
 * calls and decide which button arrows show. In guided mode (gameControll.guiding) the same moves
 * run without user buttons and report back through gc.runningGuideStep.
 */
using UnityEngine;
using System.Collections.Generic;

public class sailorControll : MonoBehaviour {

	/// <summary>
	/// Entries 0 to 2 are the sitting boat for one to three seats, and entries 3 to 5 are the
	/// matching walking-view sprite, so changeSpriteBoat(2) reads indices 2 and 5.
	/// </summary>
	public Sprite[] boatSprite;
	public bool moving = false;				// se dang di chuyen hay khong
	public bool walking = false;			// se dang di bo hay khong
	public Vector3 targetPos;				// vi tri di chuyen den
	public float speed;						// van toc di chuyen
	private Animator anim;					// bien animator
	public int numSit;						// so luong cho ngoi
	private Rigidbody2D rigid;				// bien rigibody
	[HideInInspector]
	public Vector3 velo;					// bien luu van toc
	public int maxPort;						//so cang
	public int portNext;					//cang tiep theo
	public int currentPort;					//cang hien tai
	public int nextPortGuide;				//cang ke tiep cua guide
	private int dir_guide;					// huong guide
	/// <summary>
	/// Point the boat is moved to before it turns round or after a walk ends; its x is taken from
	/// the seat child named numSit.
	/// </summary>
	private Vector3 posStop;				//vi tri dung
	public gameControll gc;				// bien GameControll
	public Camfollow came;					// behavior camera
	public GameObject btnMove;				// bien button sailor
	public GameObject btnWalk;				// bien button walking
	public AudioClip walk_clip;
	public AudioClip sail_clip;
	public AudioClip laughing_clip;
	public AudioClip take_boat;
	public AudioClip drop_boat;
	/// <summary>
	/// Index 0 and 1 are the walk starts at port 2 (rightward, leftward), 2 and 3 those at port 3;
	/// indices 0 and 2 also act as the x thresholds in changeVel.
	/// </summary>
	public Transform[] posWalkStart;		// vi tri di bo
	/// <summary>
	/// Landing points for the walkStop triggers: 0 and 1 at port 2, 2 and 3 at port 3; the y of
	/// entry 0 is also the resting height after sailing.
	/// </summary>
	public Transform[] posStopStart;		// vi tri thoat khi di bo
	/// <summary>
	/// Plus or minus 1, set on each arrival from which side of the port the boat lies on, and
	/// passed on through gc when goods are sorted.
	/// </summary>
	public int dirSortGood;					// huong sort hang
	// Use this for initialization
	public void Start () {
		// Replaces whatever speed the inspector held, so sailing and walking both run at 5 units
		// per second.
		speed = 5f;
		anim = GetComponent<Animator>();
		rigid = GetComponent<Rigidbody2D>();
		posStop = this.transform.position;
		btnWalk.SetActive(false);
		// Clears the goods flag on the first three seat markers, so the sitting boat needs at
		// least three children under its first child.
		transform.FindChild("sitting").GetChild(0).GetChild(0).GetComponent<posStay>().hadGoods = false;
		transform.FindChild("sitting").GetChild(0).GetChild(1).GetComponent<posStay>().hadGoods = false;
		transform.FindChild("sitting").GetChild(0).GetChild(2).GetComponent<posStay>().hadGoods = false;
		came.setPosBySailor(1);
		dirSortGood = -1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// numSit is a 1-based seat count; for example num 2 selects sprite index 1, walking sprite 4,
	/// enables seat "2" and sets local x to 2.4. The boat always starts at port 1.
	/// </summary>
	public void setSitValue(int num){
		numSit = num;
		currentPort = 1;
		portNext = 1;
		changeSpriteBoat(numSit-1);
		if(!gameControll.guiding){
			btnMove.GetComponent<buttonsControll>().changeSpriteButton(1);
			btnMove.SetActive(true);
		}
	}

	/// <summary>
	/// Appends the seat objects named "1" to numSit in order without clearing listPos; numSit 0
	/// adds nothing.
	/// </summary>
	public void getSit(ref List<GameObject> listPos) {
		for (int a = 0; a < numSit; a++) {
			listPos.Add (transform.FindChild ("sitting").GetChild (0).FindChild ((a + 1).ToString ()).gameObject);
		}
	}

	public void changeSpriteBoat(int num){
		transform.FindChild("sitting").GetChild(0).GetComponent<SpriteRenderer>().sprite = boatSprite[num];
		transform.FindChild("walking").GetChild(2).GetComponent<SpriteRenderer>().sprite = boatSprite[3+num];
		// Reads the numSit field rather than num, so setSitValue must assign numSit first; only
		// the last seat's collider is switched on here.
		transform.FindChild("sitting").GetChild(0).FindChild(numSit.ToString()).gameObject.GetComponent<Collider2D>().enabled = true;
		// Local x grows by 1 for each extra seat; a num outside 0 to 2 leaves the position
		// unchanged.
		if(num == 0){
			this.transform.localPosition = new Vector3(1.4f,-1.8f, 0f);
		}
		if(num == 1){
			this.transform.localPosition = new Vector3(2.4f,-1.8f, 0f);
		}
		if(num == 2){
			this.transform.localPosition = new Vector3(3.4f,-1.8f, 0f);
		}
	}

	public void playAnim(string animName){
		anim.Play(animName);
	}

	/// <summary>
	/// num is the travel direction, 1 toward higher ports and -1 toward lower ones. Normal mode
	/// hides both buttons first; arrival in OnTriggerEnter2D shows them again.
	/// </summary>
	public void changeVel(int num){
		if (!gameControll.guiding) {
			btnMove.SetActive(false);
			btnWalk.SetActive(false);
			// A step off either end leaves portNext as it was: currentPort 1 with num -1 gives 0,
			// which fails the range test.
			portNext = (currentPort + num > 0 && currentPort + num <= maxPort) ? currentPort + num : portNext;
			if (portNext > maxPort) {
				return;
			}
			// Each of these four checks sends the sailor on foot when the boat sits on the near
			// side of that port's walk start; otherwise control falls through to sailing.
			if(portNext == 3 && currentPort == 2){
				if(this.transform.position.x <= posWalkStart[0].transform.position.x){
					walkOnPort(1);
					return;
				}
			}
			if(portNext == 1 && currentPort == 2){
				if(this.transform.position.x > posWalkStart[0].transform.position.x){
					walkOnPort(-1);
					return;
				}
			}
			if(portNext == 4 && currentPort == 3){
				if(this.transform.position.x <= posWalkStart[2].transform.position.x){
					walkOnPort(1);
					return;
				}
			}
			if(portNext == 2 && currentPort == 3){
				if(this.transform.position.x > posWalkStart[2].transform.position.x){
					walkOnPort(-1);
					return;
				}
			}
			if (portNext != currentPort) {
				velo = Vector3.right * num;
				// The x of the last seat, kept on the current y, becomes the pivot point used when
				// the boat turns round.
				posStop = new Vector3 (transform.FindChild ("sitting").GetChild (0).FindChild (numSit.ToString ()).transform.position.x, transform.position.y, 0f);
				// Facing is the sign of localScale.x, which is set to -num below: moving right
				// gives scale -1. When the old facing opposes the new direction, the boat is first
				// moved to posStop and then mirrored.
				if (portNext < currentPort) {
					if (transform.localScale.x < 0f) {
						transform.position = posStop;
					}
				}
				if (portNext > currentPort) {
					if (transform.localScale.x > 0f) {
						transform.position = posStop;
					}
				}
				transform.localScale = new Vector3 (-1 * num, 1f, 1f);
				moving = true;
				// For num 1 and speed 5 the boat moves right at 5 units per second until a port
				// trigger stops it.
				rigid.velocity = velo * speed;
				playAnim ("sailing");
				gc.checkEating();
				SoundController.GetInstance().playEffect(sail_clip);
			}
		} else {
			// Guided branch: same port and walking rules, but posStop is computed before the
			// walking checks and the buttons are hidden in every case.
			portNext = (currentPort + num > 0 && currentPort + num <= maxPort) ? currentPort + num : portNext;
			posStop = new Vector3 (transform.FindChild ("sitting").GetChild (0).FindChild (numSit.ToString ()).transform.position.x, transform.position.y, 0f);
			if(portNext == 3 && currentPort == 2){
				if(this.transform.position.x <= posWalkStart[0].transform.position.x){
					walkOnPort(1);
					btnMove.SetActive(false);
					btnWalk.SetActive(false);
					return;
				}
			}
			if(portNext == 1 && currentPort == 2){
				if(this.transform.position.x > posWalkStart[0].transform.position.x){
					walkOnPort(-1);
					btnMove.SetActive(false);
					btnWalk.SetActive(false);
					return;
				}
			}
			if(portNext == 4 && currentPort == 3){
				if(this.transform.position.x <= posWalkStart[2].transform.position.x){
					walkOnPort(1);
					btnMove.SetActive(false);
					btnWalk.SetActive(false);
					return;
				}
			}
			if(portNext == 2 && currentPort == 3){
				if(this.transform.position.x > posWalkStart[2].transform.position.x){
					walkOnPort(-1);
					btnMove.SetActive(false);
					btnWalk.SetActive(false);
					return;
				}
			}
			if (portNext != currentPort) {
				velo = Vector3.right * num;
				if (portNext < currentPort) {
					if (transform.localScale.x < 0f) {
						transform.position = posStop;
					}
				}
				if (portNext > currentPort) {
					if (transform.localScale.x > 0f) {
						transform.position = posStop;
					}
				}
				transform.localScale = new Vector3 (-1 * num, 1f, 1f);
				moving = true;
				rigid.velocity = velo * speed;
				playAnim ("sailing");
				SoundController.GetInstance().playEffect(sail_clip);
			}
			btnMove.SetActive(false);
			btnWalk.SetActive(false);
		}
	}

	/// <summary>
	/// Picks the direction by comparing ports; when the boat is already at port p, the guide step
	/// is completed at once. Otherwise arrival is handled in OnTriggerEnter2D.
	/// </summary>
	public void runningPortGuide(int p){
		nextPortGuide = p;
		if (currentPort < p) {
			dir_guide = 1;
			changeVel (dir_guide);
		} else if (currentPort > p) {
			dir_guide = -1;
			changeVel (dir_guide);
		}else {
			gc.runningGuideStep();
		}
	}

	/// <summary>
	/// Port colliders are named by their port number as text, and walkStop colliders are named "1"
	/// or "2".
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		if (moving) {
			if (coll.tag == "port") {
				if (!gameControll.guiding) {
					// Ports passed on the way are ignored in normal mode; only the target port
					// stops the boat.
					if (coll.name == portNext.ToString () && portNext != currentPort) {
						moving = false;
						btnMove.SetActive (true);
						this.velo = Vector3.zero;
						rigid.velocity = velo;
						playAnim ("waiting");
						currentPort = portNext;
						posStop = new Vector3 (transform.FindChild ("sitting").GetChild (0).FindChild (numSit.ToString ()).transform.position.x, posStopStart [0].transform.position.y, 0f);
						if (currentPort == 1) {
							btnMove.GetComponent<buttonsControll> ().changeSpriteButton (1);
							dirSortGood = -1;
						} else if (currentPort == 2) {
							// The side of the port sets the arrow and dirSortGood: at port 2, x 5
							// gives arrow -1 and dirSortGood 1. Exactly 8 (or 25 at port 3)
							// changes neither.
							if (this.transform.position.x < 8f) {
								btnMove.GetComponent<buttonsControll> ().changeSpriteButton (-1);
								dirSortGood = 1;
							} else if (this.transform.position.x > 8f) {
								btnMove.GetComponent<buttonsControll> ().changeSpriteButton (1);
								dirSortGood = -1;
							}
						} else if (currentPort == 3) {
							if (this.transform.position.x < 25f) {
								btnMove.GetComponent<buttonsControll> ().changeSpriteButton (-1);
								dirSortGood = 1;
							} else if (this.transform.position.x > 25f) {
								btnMove.GetComponent<buttonsControll> ().changeSpriteButton (1);
								dirSortGood = -1;
							}
						} else if (currentPort == 4) {
							btnMove.GetComponent<buttonsControll> ().changeSpriteButton (-1);
							dirSortGood = 1;
						}
					}
					checkShowWalkBut();
				} else {
					Debug.Log (coll.name);
					// Guided mode stops only at nextPortGuide, then hands control back to gc.
					if (coll.name == nextPortGuide.ToString () && nextPortGuide != currentPort) {
						moving = false;
						velo = Vector3.zero;
						posStop = new Vector3 (transform.FindChild ("sitting").GetChild (0).FindChild (numSit.ToString ()).transform.position.x, posStopStart [0].transform.position.y, 0f);
						rigid.velocity = velo;
						playAnim ("waiting");
						currentPort = nextPortGuide;
						if (currentPort == 1) {
							dirSortGood = -1;
						} else if (currentPort == 2) {
							if (this.transform.position.x < 8f) {
								dirSortGood = 1;
							} else if (this.transform.position.x > 8f) {
								dirSortGood = -1;
							}
						} else if (currentPort == 3) {
							if (this.transform.position.x < 25f) {
								dirSortGood = 1;
							} else if (this.transform.position.x > 25f) {
								dirSortGood = -1;
							}
						} else if (currentPort == 4) {
							dirSortGood = 1;
						}
						gc.runningGuideStep ();
					} else {
						// Any other port passed while guided becomes the current port, and
						// changeVel restarts toward the guide target. Guiding from 2 to 4, the
						// port 3 trigger gives portNext 4 and may switch to walking. The name must
						// parse as an integer or int.Parse throws.
						currentPort = int.Parse (coll.name);
						if (currentPort == 1) {
							dirSortGood = -1;
						} else if (currentPort == 2) {
							if (this.transform.position.x < 8f) {
								dirSortGood = 1;
							} else if (this.transform.position.x > 8f) {
								dirSortGood = -1;
							}
						} else if (currentPort == 3) {
							if (this.transform.position.x < 25f) {
								dirSortGood = 1;
							} else if (this.transform.position.x > 25f) {
								dirSortGood = -1;
							}
						} else if (currentPort == 4) {
							dirSortGood = 1;
						}
						moving = false;
						changeVel (dir_guide);
						Debug.Log (walking);
					}
				}
			}
		} else if (walking) {
			// The walk ends here. currentPort is unchanged by walking, so the pair of trigger name
			// and port picks the posStopStart entry: at port 3, "2" gives index 3.
			if (coll.tag == "walkStop") {
				SoundController.GetInstance().playEffect(drop_boat);
				if (!gameControll.guiding) {
					came.moving = false;
					walking = false;
					this.velo = Vector3.zero;
					rigid.velocity = velo;
					playAnim ("waiting");
					transform.FindChild ("sitting").gameObject.SetActive (true);
					transform.FindChild ("walking").gameObject.SetActive (false);

					if (coll.name == "1" && currentPort == 2) {
						posStop = posStopStart [0].transform.position;
						came.setPosBySailor (1);
						dirSortGood = 1;
						btnMove.GetComponent<buttonsControll> ().changeSpriteButton (-1);
						// With a further port available, btnWalk's sprite and position are
						// prepared and btnMove is shown; btnWalk itself is switched on by
						// checkShowWalkBut at the end of this method.
						if (maxPort > 2) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (1);
							btnMove.SetActive (true);
						}
					} else if (coll.name == "2" && currentPort == 2) {
						posStop = posStopStart [1].transform.position;
						came.setPosBySailor (2);
						btnMove.GetComponent<buttonsControll> ().changeSpriteButton (1);
						dirSortGood = -1;
						if (maxPort > 2) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (-1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (2);
							btnMove.SetActive (true);
						}
					}

					if (coll.name == "1" && currentPort == 3) {
						posStop = posStopStart [2].transform.position;
						came.setPosBySailor (2);
						dirSortGood = 1;
						btnMove.GetComponent<buttonsControll> ().changeSpriteButton (-1);
						if (maxPort > 3) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (3);
							btnMove.SetActive (true);
						}
					} else if (coll.name == "2" && currentPort == 3) {
						posStop = posStopStart [3].transform.position;
						came.setPosBySailor (3);
						dirSortGood = -1;
						btnMove.GetComponent<buttonsControll> ().changeSpriteButton (1);
						if (maxPort > 3) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (-1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (4);
							btnMove.SetActive (true);
						}
					}
					// If the name and port match none of the cases, posStop keeps its earlier
					// value and the boat returns there.
					this.transform.position = posStop;
				} else {
					came.moving = false;
					walking = false;
					this.velo = Vector3.zero;
					rigid.velocity = velo;
					playAnim ("waiting");
					transform.FindChild ("sitting").gameObject.SetActive (true);
					transform.FindChild ("walking").gameObject.SetActive (false);
					if (coll.name == "1" && currentPort == 2) {
						posStop = posStopStart [0].transform.position;
						came.setPosBySailor (1);
					} else if (coll.name == "2" && currentPort == 2) {
						posStop = posStopStart [1].transform.position;
						came.setPosBySailor (2);
					}
					if (coll.name == "1" && currentPort == 3) {
						posStop = posStopStart [2].transform.position;
						came.setPosBySailor (2);
					} else if (coll.name == "2" && currentPort == 3) {
						posStop = posStopStart [3].transform.position;
						came.setPosBySailor (3);
					}
					this.transform.position = posStop;
					gc.checkBoatMove ();
				}
				// Runs after either mode's landing, once the sitting child is active again.
				gc.sortGoods ();
			}
		}
		checkShowWalkBut();
	}
	/// <summary>
	/// Shows the walk button only when no goods are aboard, the boat is idle and a higher port
	/// exists. Below x 7 at port 2 (or 28 at port 3) the arrow is 1, above it -1. With goods aboard
	/// the button keeps its state.
	/// </summary>
	public void checkShowWalkBut(){
		if (!gc.hadGoodsOnBoat ()) {
			if (!moving && !walking) {
				if (maxPort > currentPort) {
					if (currentPort == 2) {
						if (this.transform.position.x < 7f) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (1);
							btnWalk.SetActive (true);
						} 
					}
					if (currentPort == 2) {
						if (this.transform.position.x > 7f) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (-1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (2);
							btnWalk.SetActive (true);
						} 
					}
					if (currentPort == 3) {
						if (this.transform.position.x < 28f) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (3);
							btnWalk.SetActive (true);
						} 
					}
					if (currentPort == 3) {
						if (this.transform.position.x > 28f) {
							btnWalk.GetComponent<buttonsControll> ().changeSpriteButton (-1);
							btnWalk.GetComponent<buttonsControll> ().setPositionBtnWalk (4);
							btnWalk.SetActive (true);
						} 
					}
				}
			} else {
				btnWalk.SetActive (false);
			}
		}
	}
	public void walkOnPort(int num){
		// This sound plays even when goods block the walk and the method returns.
		SoundController.GetInstance().playEffect(take_boat);
		
		if (gc.hadGoodsOnBoat ())
			return;
		// Goods are sorted before the sitting child is hidden.
		gc.sortGoods ();
		playAnim("walking");
		SoundController.GetInstance().playEffect(walk_clip);
		transform.FindChild ("sitting").gameObject.SetActive (false);
		transform.FindChild ("walking").gameObject.SetActive (true);
		transform.localScale = new Vector3 (-1 * num, 1f, 1f);
		velo = Vector3.right * num;
		// The start point depends on port and direction: at port 3, num -1 starts from
		// posWalkStart[3].
		if(num == 1 && currentPort == 2){
			transform.position = posWalkStart[0].transform.position;
		}else if(num == -1 && currentPort == 2){
			transform.position = posWalkStart[1].transform.position;
		}else if(num == 1 && currentPort == 3){
			transform.position = posWalkStart[2].transform.position;
		}else if(num == -1 && currentPort == 3){
			transform.position = posWalkStart[3].transform.position;
		}
		rigid.velocity = velo * speed;
		walking = true;
		// Lets the camera follow during the walk; the walkStop branch clears it again.
		came.moving = true;
		btnWalk.SetActive (false);
		btnMove.SetActive (false);
	}
}
