using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The play scene's controller, on the object "GC": builds the level from maps, tells the goods
/// and the boat what they may do, eats what is left alone, wins, loses, and plays the hint.
/// </summary>
public class gameControll : MonoBehaviour {

	public static int this_level = 1;	// level chosen (1 based)
	public static float valScale = 1;		// set by AutoStretchSprite
	public static bool guiding;			// a hint is playing the stored solution
	public static bool gamePause;			// a board is open or the level has ended
	static bool startGuide;				// the reloaded level plays its hint

	public sailorControll sailor;
	public GameObject btnWalk;
	public GameObject optionBoard, resignBoard, winBoard, loseBoard, ruleBoard;
	public GameObject[] ports_2;			// port_111 .. port_444, index = port - 1
	public GameObject[] goods;				// goods templates, index = order
	public List<GameObject> list_goods = new List<GameObject> ();
	public int numSitPos;					// seats of the boat
	public int requirePort;				// ports; the last one is the goal

	List<GameObject> sitPos = new List<GameObject> ();
	maps map;
	bool ended;
	// hint: rows of ports, the row reached, the part of the move, movers still walking
	List<int[]> guidePos;
	int guideRow, guideStep, guideWait, guideFrom, guideTo;
	List<goodsControll> movers = new List<goodsControll> ();

	void Start () {
		gamePause = false;
		guiding = startGuide;
		startGuide = false;
		if (SoundController.GetInstance ()) {
			SoundController.GetInstance ().getSound ();
		}
		map = new maps ();
		int[] lv = map.levels [this_level - 1];
		numSitPos = lv [0];
		requirePort = lv [1];
		sailor.maxPort = requirePort;
		sailor.setSitValue (numSitPos);
		sailor.getSit (ref sitPos);
		// per good: order, start port, notNeed; made in ascending order under its port
		for (int i = 2; i + 2 < lv.Length; i += 3) {
			GameObject ob = Instantiate (goods [lv [i]], ports_2 [lv [i + 1] - 1].transform);
			int same = list_goods.Count (s => s.GetComponent<goodsControll> ().order == lv [i]);
			ob.name = "good" + lv [i] + (same > 0 ? "_" + (same + 1) : "");
			goodsControll g = ob.GetComponent<goodsControll> ();
			g.order = lv [i];
			g.food = map.foods [lv [i]];
			g.port = lv [i + 1];
			g.notNeed = lv [i + 2] == 1;
			g.gc = this;
			ob.GetComponent<AIGoods> ().notNeed = g.notNeed;
			list_goods.Add (ob);
		}
		sortGoods ();
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (ruleBoard.activeSelf) {
				showRuleBoard (0);
			} else if (optionBoard.activeSelf) {
				showOption (false);
				gamePause = false;
			} else if (resignBoard.activeSelf) {
				resignBoard.SetActive (false);
				showOption (true);
			} else if (!ended) {
				showOption (true);
			}
		}
	}

	public bool checkBoatPort (int port) {
		return canToPort () && sailor.currentPort == port;
	}

	public bool canToPort () {
		return !sailor.moving && !sailor.walking;
	}

	public int getPortBoat () {
		return sailor.currentPort;
	}

	public bool hadGoodsOnBoat () {
		return sitPos.Any (s => s.GetComponent<posStay> ().hadGoods);
	}

	public GameObject getFreeSitOb () {
		return sitPos.FirstOrDefault (s => !s.GetComponent<posStay> ().hadGoods);
	}

	/// <summary>
	/// Where ob stands on port index + 1: a row on land from the boat's quay (ports 2 and 3 have
	/// one at each end of their land, x 8 and x 25 tell the boat's side), one slot per good before
	/// it in the port's holder.
	/// </summary>
	public Vector3 getPortPosition (int index, GameObject ob) {
		Transform holder = ports_2 [index].transform;
		int dir = index == 0 ? -1 : index == 3 ? 1 : (sailor.transform.position.x < (index == 1 ? 8f : 25f) ? 1 : -1);
		float x = holder.position.x - (index == 1 || index == 2 ? dir * 3f : 0f);
		int k = 0;
		foreach (Transform t in holder) {
			if (t.gameObject == ob) {
				break;
			}
			if (t.gameObject.activeSelf) {
				k++;
			}
		}
		return new Vector3 (x + dir * k, holder.position.y, 0f);
	}

	/// <summary>
	/// Lines up the idle goods at their slots (an emptied boat offers its walk button again); when
	/// every needed good left stands idle on the last port, the level is won.
	/// </summary>
	public void sortGoods () {
		if (!guiding) {
			sailor.checkShowWalkBut ();
		}
		foreach (GameObject ob in list_goods) {
			goodsControll g = ob.GetComponent<goodsControll> ();
			if (ob.activeSelf && !g.moving && !g.onBoat && g.port > 0) {
				g.setPos (getPortPosition (g.port - 1, ob));
			}
		}
		if (!guiding && !ended && list_goods.All (s => !s.activeSelf || s.GetComponent<goodsControll> ().notNeed || isIdleOn (s.GetComponent<goodsControll> (), requirePort))) {
			win ();
		}
	}

	bool isIdleOn (goodsControll g, int port) {
		return g.port == port && !g.moving && !g.onBoat;
	}

	void win () {
		ended = true;
		gamePause = true;
		// the keys selectMapControll reads: the last level done, and the one after it as the new one
		string pack = (selectMapControll.packIndex + 1).ToString ();
		int open = PlayerPrefs.GetInt ("level_open_pack" + pack);
		open = open > this_level ? open : this_level;
		PlayerPrefs.SetInt ("level_open_pack" + pack, open);
		PlayerPrefs.SetInt ("level_new_pack" + pack, open + 1);
		winBoard.SetActive (true);
		winBoard.transform.FindChild ("c_next").gameObject.SetActive (this_level < map.levels.Length);
	}

	public IEnumerator loose () {
		ended = true;
		gamePause = true;
		yield return new WaitForSeconds (2f);
		loseBoard.SetActive (true);
	}

	public void moveBoat (int dir) {
		if (guiding || list_goods.Any (s => s.activeSelf && s.GetComponent<goodsControll> ().moving)) {
			return;
		}
		sailor.changeVel (dir);
	}

	public void walkOnPort () {
		if (canToPort ()) {
			sailor.walkOnPort (sailor.transform.position.x < 8f ? 1 : -1);
		}
	}

	/// <summary>
	/// The boat leaves: on every port but the one it sails to, a good that eats another there
	/// walks to it and eats it.
	/// </summary>
	public void checkEating () {
		for (int p = 1; p <= requirePort; p++) {
			if (p != sailor.portNext) {
				goodsControll[] e = findEating (p);
				if (e != null) {
					e [0].eating (e [1].gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Eater and eaten on a port left alone, by the rules of AICheckMap.eatedPort: an order 4 without
	/// an order 3 keeps the port safe; bread (1) goes to an eater of 1 and nothing else happens there;
	/// with an order 11 only eaters of 11 eat; else each order's food "order" or "order-mode" (mode 0
	/// eats when the target is there, 1 when the eaters are at least as many, 2 when more).
	/// </summary>
	goodsControll[] findEating (int p) {
		List<goodsControll> obs = list_goods.Where (s => s.activeSelf).Select (s => s.GetComponent<goodsControll> ())
			.Where (g => g.port == p && !g.onBoat).OrderByDescending (g => g.order).ToList ();
		if (obs.Any (g => g.order == 4) && !obs.Any (g => g.order == 3)) {
			return null;
		}
		int special = obs.Any (g => g.order == 11) ? 11 : obs.Any (g => g.order == 1) ? 1 : 0;
		if (special > 0) {
			goodsControll eater = obs.FirstOrDefault (g => eats (g.food, special));
			return eater == null ? null : new goodsControll[] { eater, obs.First (g => g.order == special) };
		}
		foreach (IGrouping<int, goodsControll> same in obs.GroupBy (g => g.order)) {
			int mode = 0, n = same.Count ();
			foreach (string item in same.First ().food.Split ('_').Where (s => s != "")) {
				string[] sub = item.Split ('-');
				if (sub.Length > 1) {
					mode = int.Parse (sub [1]);
				}
				List<goodsControll> tar = obs.Where (g => g.order == int.Parse (sub [0])).ToList ();
				if (tar.Count > 0 && (mode == 0 || (mode == 1 && n >= tar.Count) || (mode == 2 && n > tar.Count))) {
					return new goodsControll[] { same.First (), tar [0] };
				}
			}
		}
		return null;
	}

	// food names order: one of its "order" or "order-mode" items
	bool eats (string food, int order) {
		return food.Split ('_').Any (s => s.Split ('-') [0] == order.ToString ());
	}

	public void showOption (bool val) {
		optionBoard.SetActive (val);
		if (val) {
			gamePause = true;
		}
	}

	/// <summary>
	/// 1 shows, in place of the options, the rules of this level (the ruleObs whose order1 eats
	/// order2, both in the level); 0 hides them and shows the options again.
	/// </summary>
	public void showRuleBoard (int val) {
		ruleBoard.SetActive (val == 1);
		optionBoard.SetActive (val == 0);
		int k = 0;
		foreach (Transform t in ruleBoard.transform) {
			ruleObs r = t.GetComponent<ruleObs> ();
			if (r == null) {
				continue;
			}
			bool show = hasOrder (r.order1) && hasOrder (r.order2) && eats (map.foods [r.order1], r.order2);
			r.gameObject.SetActive (show);
			if (show) {
				r.transform.localPosition = new Vector3 (0f, 2f - 1.5f * k++, 0f);
			}
		}
	}

	bool hasOrder (int order) {
		return list_goods.Any (s => s.GetComponent<goodsControll> ().order == order);
	}

	/// <summary>
	/// o_hint: one hint is spent and the level is loaded again to play its stored solution.
	/// </summary>
	public void runGuide () {
		int num = PlayerPrefs.GetInt ("num_hint");
		if (num <= 0) {
			return;
		}
		PlayerPrefs.SetInt ("num_hint", num - 1);
		startGuide = true;
		loadingScenes.getIntance ().loadingScene (SceneManager.GetActiveScene ().buildIndex);
	}

	/// <summary>
	/// The stored solution from AICheckMap: every good's port after each crossing, in list_goods
	/// order (a first row that is the start moves nothing).
	/// </summary>
	public void getPosGuide (List<int[]> poses) {
		guidePos = poses;
		if (guiding) {
			guideRow = -1;
			guideStep = 0;
			guideWait = 0;
			runningGuideStep ();
		}
	}

	/// <summary>
	/// Called at every arrival of the boat or of a mover; once the movers of a part have all
	/// arrived it starts the next part: pick the next row's movers, bring the boat to their port
	/// (on the quay facing where they go), board them, sail, step them off.
	/// </summary>
	public void runningGuideStep () {
		if (!guiding || guidePos == null || (guideWait > 0 && --guideWait > 0)) {
			return;
		}
		if (guideStep == 0) {
			movers.Clear ();
			while (movers.Count == 0) {
				if (++guideRow >= guidePos.Count) {
					guiding = false;
					sortGoods ();
					return;
				}
				// the movers: the goods whose port in this row is not the one they stand on
				for (int i = 0; i < list_goods.Count; i++) {
					goodsControll g = list_goods [i].GetComponent<goodsControll> ();
					if (guidePos [guideRow] [i] != g.port) {
						movers.Add (g);
						guideFrom = g.port;
						guideTo = guidePos [guideRow] [i];
					}
				}
			}
			guideStep = 1;
		}
		if (guideStep == 1) {
			if (sailor.currentPort != guideFrom) {
				sailor.runningPortGuide (guideFrom);
				return;
			}
			int side = guideTo > guideFrom ? 1 : -1;
			if ((guideFrom == 2 || guideFrom == 3) && (sailor.transform.position.x < (guideFrom == 2 ? 8f : 25f) ? -1 : 1) != side) {
				sailor.nextPortGuide = guideFrom;
				sailor.walkOnPort (side);
				return;
			}
			guideStep = 2;
			foreach (goodsControll g in movers) {
				GameObject s = getFreeSitOb ();
				s.GetComponent<posStay> ().hadGoods = true;
				g.onBoat = true;
				g.transform.parent = s.transform;
				g.targetGuilde = s.transform.position;
				g.moving = true;
			}
			guideWait = movers.Count;
		} else if (guideStep == 2) {
			guideStep = 3;
			sailor.runningPortGuide (guideTo);
		} else if (guideStep == 3) {
			guideStep = 0;
			foreach (goodsControll g in movers) {
				g.transform.parent.GetComponent<posStay> ().hadGoods = false;
				g.onBoat = false;
				g.port = guideTo;
				g.portGuide = guideTo;
				g.transform.parent = ports_2 [guideTo - 1].transform;
				g.targetGuilde = getPortPosition (guideTo - 1, g.gameObject);
				g.moving = true;
			}
			guideWait = movers.Count;
		}
	}

	/// <summary>
	/// The boat has walked over land in guide mode: it goes on toward the guide's port.
	/// </summary>
	public void checkBoatMove () {
		sailor.runningPortGuide (sailor.nextPortGuide);
	}
}
