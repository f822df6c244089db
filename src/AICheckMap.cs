/*
 * Searches for a sequence of moves that carries the needed goods onto the last port without
 * leaving a port where one good eats another, and records each arrangement it visits as a snapshot
 * in poses. Each good is a GameObject whose AIGoods component holds port, order, food, eated and
 * notNeed. The move methods change those fields in place, test the result with the eatedPort and
 * eatedBread rules, and put goods back with setPos when a move is rejected. checkMap3Port3 drives
 * the search one source port at a time through the recursive moveObtoPort2_2, which tries to clear
 * any conflict it creates by moving goods further. beginning must run before a search so that
 * list_goods, numPort and numPerTurn are set; snapshots go to gc.getPosGuide and can be appended
 * to a text file by saveMap.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class AICheckMap : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it reads null for any script that asks before this component wakes;
	/// GetInstance returns the same field.
	/// </summary>
	public static AICheckMap instance;
	/// <summary>
	/// Filled in beginning by appending gc.list_goods, so a second call would list every good
	/// twice; positions in this list define the column order of every snapshot.
	/// </summary>
	public List<GameObject> list_goods;
	/// <summary>
	/// Breads that the bread branch of eatedPort flagged eated = true, kept so callers can clear
	/// the flag again when a tried move is rejected.
	/// </summary>
	public List<GameObject> list_goods_removed = new List<GameObject>();
	/// <summary>
	/// Snapshots of every good's port, one int per entry of list_goods in the same order; the list
	/// is also the move path handed to gc.getPosGuide.
	/// </summary>
	public List<int[]> poses = new List<int[]>();
	public List<int[]> posesFail = new List<int[]>();
	public int step;
	/// <summary>
	/// Highest port number; goods count as finished only here, and it is 1 when the level asks for
	/// port 0.
	/// </summary>
	public int numPort;
	public int currentPort;
	public int currentIndex;
	public int currentIndex2;
	/// <summary>
	/// How many goods one move may carry, taken from gc.numSitPos; the searches try groups of one
	/// up to this size, with branches only for sizes 1 to 3.
	/// </summary>
	public int numPerTurn;

	public gameControll gc;

	string[] foodsName = new string[] {
		"bmi",
		"bmi",
		"co",
		"co",
		"ran",
		"ran",
		"sutu",
		"sutu",
		"chon"
	};

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void Start(){
		// beginning runs one second after Start, and getMapGuide, when it applies, one more second
		// after that.
		Invoke ("beginning", 1f);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Space)) {
		}
	}

	/// <summary>
	/// Returns the field set in Awake; null until then.
	/// </summary>
	public static AICheckMap GetInstance()//lấy instance
	{
		return instance;
	}

	/// <summary>
	/// Copies the level setup from gc; levels up to 60 load a stored path instead of searching, and
	/// above that nothing further is started here.
	/// </summary>
	void beginning(){
		list_goods.AddRange (gc.list_goods);
		numPerTurn = gc.numSitPos;
		numPort = gc.requirePort == 0 ? 1 : gc.requirePort;
		if(gameControll.this_level <= 60)
		{
			Invoke ("getMapGuide", 1f);
			return;
		}
	}

	/// <summary>
	/// Turns the stored int[,] for this level into one snapshot per row, appended after any
	/// snapshots already held, then passes the whole list to gc.getPosGuide.
	/// </summary>
	void getMapGuide(){

		maps map = new maps ();

		int[,] mapA = map.getMapGuide (gameControll.this_level - 1);

		for (int i = 0; i < mapA.GetLength(0); i++) {
			int[] a = new int[mapA.GetLength(1)];
			for(int j=0; j<mapA.GetLength(1); j++){
				a[j] = mapA[i,j];
			}
			poses.Add(a);
		}

		gc.getPosGuide (poses);
	}

	/// <summary>
	/// Records the current arrangement if it is new and reports whether the search may go on from
	/// it. A new arrangement is appended and true is returned; matching the newest snapshot also
	/// returns true; a match further back means a loop, so newer snapshots are cut away and false
	/// is returned.
	/// </summary>
	bool setCurrentPos(){
		int[] newPos = new int[list_goods.Count];
		for (int i = 0; i < list_goods.Count; i++) {
			newPos[i] = list_goods[i].GetComponent<AIGoods>().port;
		}
		// The three fixed comparisons only write a log line when the arrangement matches; they
		// change no state.
		if(newPos.SequenceEqual(new int[]{2,1,2,2,2,2,2,3}))
		{
			UnityEngine.Debug.Log("123");
		}
		if(newPos.SequenceEqual(new int[]{3,3,2,2,2,2,2,1}))
		{
			UnityEngine.Debug.Log("123");
		}
		if(newPos.SequenceEqual(new int[]{1,1,2,2,2,2,1,3}))
		{
			UnityEngine.Debug.Log("123");
		}
		// SingleOrDefault throws InvalidOperationException when two stored snapshots match, so
		// poses must not hold duplicates; both setCurrentPos overloads add only when no equal
		// snapshot exists.
		if (poses.SingleOrDefault (s => s.SequenceEqual (newPos)) == null) {
			poses.Add (newPos);
			return true;
		}else{
			int index = poses.IndexOf(poses.SingleOrDefault (s => s.SequenceEqual (newPos)));
			// After a nested move has recorded the state, a caller's follow-up call lands here,
			// which is why callers can re-check after a successful recursion and still get true.
			if(index == poses.Count -1){
				return true;
			}else if(index < poses.Count -2){
				poses.RemoveRange(index+1, poses.Count-(index+1));
				return false;
			}
			// A match just before the newest returns false and leaves poses unchanged.
			return false;
		}
	}

	/// <summary>
	/// Adds a given arrangement unless an equal one is stored, without reporting which happened;
	/// the array itself is stored, not a copy.
	/// </summary>
	public void setCurrentPos(int[] posA){
		if (poses.SingleOrDefault (s => s.SequenceEqual (posA)) == null) {
			poses.Add (posA);
		}
	}

	/// <summary>
	/// Drops the newest snapshot but keeps the last remaining one.
	/// </summary>
	void removeCurrent(){
		if (poses.Count > 1) {
			poses.RemoveAt(poses.Count -1);
		}
	}

	/// <summary>
	/// Runs the whole search: for each source port numJ it tries to move its goods to numJ+1, first
	/// as one group when they fit, then led by each good in turn through moveObtoPort2_2, until
	/// checkEnd reports every needed good on the last port or a limit is hit, then logs the path.
	/// </summary>
	public void checkMap3Port3(){
		// This local step hides the field, so the field is not changed by the search.
		int step = 0;
		// numTurn counts inner iterations across all source ports and is not reset; once it
		// reaches 100 each later inner loop stops after one pass, leaving the step cap to end the
		// outer loop.
		int numTurn = 0;
		int numJ = 1;
		// numJ is the source port; goods move from numJ to numJ+1 and it cycles through 1 to
		// numPort-1.
		while (!checkEnd(numPort)) {

			List<GameObject> currentObs = getByPort(numJ);
			int i1 = 0; 
			int numDiv = numPerTurn;
			List<int> checkedOrder = new List<int>();
			while(i1 < currentObs.Count){
				numTurn ++;
				if(numTurn >= 100){
					break;
				}
				bool turnDone = false;
				bool skipMove = false;
				// When everything on the source fits in one move, the whole source is tried as a
				// single group first.
				if(currentObs.Count <= numPerTurn){
					numDiv = numDiv>currentObs.Count?currentObs.Count:numDiv;
					// getObsByOrder(1, numJ) counts uneaten order-1 goods on numJ; when they make
					// up the whole source, the group is kept only if the next port then holds no
					// more than two moves' worth of goods and the arrangement is new.
					if(currentObs.Count == getObsByOrder(1, numJ).Count){//if count bread
						for (int i = 0; i < currentObs.Count; i++) {
							setPos(currentObs[i], numJ, numJ+1);
						}
						// If rejected, the goods go back and skipMove stops the per-good search
						// for this pass.
						if(getByPort(numJ+1).Count <= numPerTurn*2 && setCurrentPos()){
							turnDone = true;
						}else{
							for (int i = 0; i < currentObs.Count; i++) {
								setPos(currentObs[i], numJ, numJ);
							}
							skipMove = true;
						}
					}else{
						for (int i = 0; i < currentObs.Count; i++) {
							setPos(currentObs[i], numJ, numJ+1);
						}
						// A mixed group is kept when the next port shows no conflict with
						// bread-eating ignored and the arrangement is new; otherwise it goes back
						// and is searched good by good below.
						if(!eatedPort (numJ+1, false)){
							if(setCurrentPos()){
								turnDone = true;
							}else{
								for (int i = 0; i < currentObs.Count; i++) {
									setPos(currentObs[i], numJ, numJ);
								}
							}
						}else{

							for (int i = 0; i < currentObs.Count; i++) {
								setPos(currentObs[i], numJ, numJ);
							}
						}
					}
				}
				if(!turnDone && !skipMove){
					// i1 leads the group while i and j pick later partners; for each pair the
					// triple is tried, then the pair, then i1 alone.
					if(numPerTurn == 3){
						for(int i = i1 +1; i < currentObs.Count && !turnDone; i++){
							for(int j = i+1; j < currentObs.Count; j++){
								if(moveObtoPort2_2( currentObs[i1], currentObs[i], currentObs[j], numJ, numJ + 1, 0))
								{
									turnDone = true;
									break;
								}
								if(moveObtoPort2_2( currentObs[i1], currentObs[i], null, numJ, numJ + 1, 0))
								{
									turnDone = true;
									break;
								}
								if(moveObtoPort2_2( currentObs[i1], null, null, numJ, numJ + 1, 0))
								{
									turnDone = true;
									break;
								}
							}
						}
						// turnDone is set after this search whatever it returned, so the next pass
						// starts again from the first good on the source.
						turnDone = true;
					}else if(numPerTurn == 2){

						// checkedOrder treats goods of the same order as interchangeable, so each
						// order leads a group once per group size.
						if(!checkedOrder.Contains(currentObs[i1].GetComponent<AIGoods>().order)){

							checkedOrder.Add(currentObs[i1].GetComponent<AIGoods>().order);

							// numDiv starts at numPerTurn, so with two per turn pairs are tried
							// before single goods.
							if(numDiv == 2){
								List<int> checkedOrder2 = new List<int>();
								for(int i = i1 +1; i < currentObs.Count; i++){
									if(checkedOrder2.Contains(currentObs[i].GetComponent<AIGoods>().order))
										continue;
									checkedOrder2.Add(currentObs[i].GetComponent<AIGoods>().order);
									if(moveObtoPort2_2( currentObs[i1], currentObs[i], null, numJ, numJ + 1, 0))
									{
										turnDone = true;
										break;
									}
								}
							}else if(numDiv == 1){
								
								if(moveObtoPort2_2( currentObs[i1], null, null, numJ, numJ + 1, 0))
								{
									turnDone = true;
								}
							}
						}
					}else{
						UnityEngine.Debug.Log(i1+"--turn--");

						if(moveObtoPort2_2( currentObs[i1], null, null, numJ, numJ + 1, 0))
						{
							turnDone = true;
						}
					}
				}

				// Goods have left numJ, so the list is fetched again; bread flags from the
				// accepted move stay set and list_goods_removed is emptied.
				if(turnDone){
					i1 = 0;
					currentObs = getByPort(numJ);
					checkedOrder.Clear();
					list_goods_removed.Clear();
					// Leaves this source early when port numJ-1 still holds needed goods and at
					// most two moves' worth remain off the last port. Example: numPerTurn 2, 6
					// needed goods, 3 on the last port: 6 - 3 = 3, within 4, so the pass ends.
					if(numJ <= numPort-1 && numObsNeedMove()-getFoodsEndByPort(numPort).Count <= numPerTurn*2 && numJ-1>0 && getFoodsEndByPort(numJ-1).Count > 0){
						break;
					}
					// Port 1 with one good left also ends the pass.
					if(numJ == 1 && currentObs.Count == 1){
						break;
					}
					continue;
				}
				
				// A rejected attempt may have flagged breads eaten; the flags are cleared here but
				// the list is kept until the next accepted move.
				if(list_goods_removed.Count > 0){

					foreach(GameObject g in list_goods_removed){
						g.GetComponent<AIGoods>().eated = false;
					}
				}
				i1++;
				// After every lead has been tried, the group size shrinks and the leads run again.
				// Example: numPerTurn 2 and three goods: pairs from indices 0 to 2, then single
				// goods from 0 to 2.
				if(i1 == currentObs.Count && numDiv > 1){
					numDiv--;
					checkedOrder.Clear();
					i1 = 0;
				}

			}

			numJ++;
			step++;
			checkedOrder.Clear();
			// The last port is never a source; with numPort 3 the sources run 1, 2, 1, 2 and so
			// on.
			if(numJ == numPort){
				numJ = 1;
			}

			// At most 100 outer passes when checkEnd never succeeds.
			if(step >= 100){
				break;
			}
		}

		// Logs each snapshot as index-port pairs, then the counts.
		for (int i = 0; i < poses.Count; i++) {
			UnityEngine.Debug.Log("-------Turn_" + i +"------");
			for (int j = 0; j < poses[i].Length; j++) {
				UnityEngine.Debug.Log(j+"-"+poses[i][j]);
			}
		}

		UnityEngine.Debug.Log (poses.Count);

		UnityEngine.Debug.Log (posesFail.Count);
	}

	/// <summary>
	/// Recursive move with a depth limit of 6: moves up to three goods from p1 to p2 and, if p2
	/// then has a conflict, tries to clear it by moving p2's goods on to p2+1, or from the last
	/// port back to p1 or p1-1. True leaves all moves in place and recorded; false puts the three
	/// goods back on p1.
	/// </summary>
	bool moveObtoPort2(GameObject ob, GameObject ob1, GameObject ob2, int p1, int p2, int numTurn){
		setPos (ob, p1, p2);
		setPos (ob1, p1, p2);
		setPos (ob2, p1, p2);
		if (checkEnd (numPort)) {
			setCurrentPos();
			return true;
		}
		// The single-argument eatedPort counts breads, so it can flag a bread eaten and add it to
		// list_goods_removed; this path does not clear that flag.
		if (eatedPort (p1)) {
			setPos (ob, p1, p1);
			setPos (ob1, p1, p1);
			setPos (ob2, p1, p1);
			return false;
		}
		if (eatedPort (p2)) {
			if (numTurn > 6) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}
			// The snapshot is taken before recursing so deeper calls see it; a repeat means the
			// arrangement was reached before and the move is dropped.
			bool ischeck = setCurrentPos ();
			if (!ischeck) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}
			List<GameObject> currentObs = getByPort (p2);
			int numDiv = 1;
			// Only when p2 is the port before last, every good sits on p2 or the last port, and
			// those on p2 fit in one move, are they moved together: numDiv becomes their count.
			if (p2 == numPort-1) {
				List<GameObject> currentObs2 = getByPort(numPort);
				if (currentObs2.Count + currentObs.Count == list_goods.Count && currentObs.Count <= numPerTurn) {
					numDiv = currentObs.Count;
				}
			}
			List<int> checkedOrder = new List<int>();

			// checkOrder holds the orders just moved; a candidate group with the same orders
			// heading back where they came from is skipped so the search does not undo its own
			// move.
			List<int> checkOrder = new List<int>();
			if(ob != null){
				checkOrder.Add(ob.GetComponent<AIGoods>().order);
			}
			if(ob1 != null){
				checkOrder.Add(ob1.GetComponent<AIGoods>().order);
			}
			if(ob2 != null){
				checkOrder.Add(ob2.GetComponent<AIGoods>().order);
			}
			int i1 = 0; 
			// numDiv grows from its start up to numPerTurn, the leads running again each time
			// every one has been tried.
			while(i1 < currentObs.Count){
				if(!checkedOrder.Contains(currentObs[i1].GetComponent<AIGoods>().order)){
					checkedOrder.Add(currentObs[i1].GetComponent<AIGoods>().order);
					if(numDiv == 1){
						if(p2 < numPort ){
							if(!(checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order  && p2<p1 && checkOrder.Count == 1)){
								bool istrue = moveObtoPort2( currentObs[i1], null, null, p2, p2 + 1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}
							}
						}else{
							if(!(checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder.Count == 1)){
								bool istrue = moveObtoPort2( currentObs[i1], null, null, p2, p1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										bool istrue2 = moveObtoPort2( currentObs[i1], null, null, p2, p1-1, numTurn+1);
										if(istrue2){
											if(setCurrentPos()){
												return true;
											}
										}
									}
								}
							}
						}
					}else if(numDiv == 2 && numPerTurn >= 2){
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs.Count; i++){
							if(checkedOrder2.Contains(currentObs[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs[i].GetComponent<AIGoods>().order);
							if(numPort > p2){
								if(p2<p1 && checkOrder.Count == 2 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2( currentObs[i1], currentObs[i], null, p2, p2 + 1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									continue;
								}
							}else{
								if(checkOrder.Count == 2 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2( currentObs[i1], currentObs[i], null, p2, p1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										if(moveObtoPort2( currentObs[i1], currentObs[i], null, p2, p1-1, numTurn+1)){
											if(setCurrentPos()){
												return true;
											}
										}else{
											continue;
										}
									}else{
										continue;
									}
								}
							}
						}
					}else if(numDiv == 3 && numPerTurn >= 3){
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs.Count; i++){
							List<int> checkedOrder3 = new List<int>();
							if(checkedOrder2.Contains(currentObs[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs[i].GetComponent<AIGoods>().order);
							for(int j = i + 1; j < currentObs.Count; j++){
								if(checkedOrder3.Contains(currentObs[j].GetComponent<AIGoods>().order))
									continue;
								checkedOrder3.Add(currentObs[j].GetComponent<AIGoods>().order);
								if(numPort > p2){
									if(p2<p1 && checkOrder.Count == 3 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2( currentObs[i1], currentObs[i], currentObs[j], p2, p2 + 1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									if(checkOrder.Count == 3 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2( currentObs[i1], currentObs[i], currentObs[j], p2, p1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										if(p1 - 1 >= 1){
											if(moveObtoPort2( currentObs[i1], currentObs[i], currentObs[j], p2, p1-1, numTurn+1)){
												if(setCurrentPos()){
													return true;
												}
											}else{
												continue;
											}
										}else{
											continue;
										}
									}
								}
							}
						}
					}
				}
				i1++;
				if(i1 == currentObs.Count && numDiv < numPerTurn){
					checkedOrder.Clear();
					i1 = 0;
					numDiv ++;
				}
			}
			UnityEngine.Debug.Log("abc--" + numDiv);
			// No group cleared p2, so the snapshot taken above is removed before the goods return
			// to p1.
			removeCurrent();
		}else{
			// No conflict on p2: the move holds only if the arrangement is new.
			if (setCurrentPos ()) {
				return true;
			}
		}

		setPos (ob, p1, p1);
		setPos (ob1, p1, p1);
		setPos (ob2, p1, p1);
		return false;
	}

	/// <summary>
	/// Main recursive move used by the driver. It moves ob, ob1 and ob2 from p1 to p2 (null
	/// partners mean a smaller group), then accepts, rejects, or tries to clear p2 by moving goods
	/// on, with numTurn as the depth. True leaves the group and any follow-up moves in place and
	/// recorded; false puts the three goods back on p1, popping the snapshot when this call added
	/// one.
	/// </summary>
	bool moveObtoPort2_2(GameObject ob, GameObject ob1, GameObject ob2, int p1, int p2, int numTurn){
		// Number of bread flags already listed before this call; only entries beyond it are rolled
		// back here.
		int removed = list_goods_removed.Count;
		// obsX is the moved group followed by the goods p2 held before the move; it stands in for
		// p2's contents on levels 37 and 10.
		List<GameObject> obsX = new List<GameObject>();
		obsX.Add (ob);
		if(ob1 != null){
			obsX.Add(ob1);
		}
		if(ob2 != null){
			obsX.Add(ob2);
		}

		List<GameObject> currentObs = getByPort (p2);
		obsX.AddRange (currentObs);


		// Checked before anything moves, so a step below port 1, past the last port or beyond
		// depth 30 changes nothing; backward steps to p2-1 from port 1 end here.
		if (p2 == 0 || p2 > numPort || numTurn > 30) {
			return false;
		}
		setPos (ob, p1, p2);
		setPos (ob1, p1, p2);
		setPos (ob2, p1, p2);
		List<GameObject> currentObs2 = getByPort (1);
		List<GameObject> currentObs3 = getByPort (2);
		List<GameObject> currentObs4 = getByPort (3);
		// checkEnd also hands poses to gc.getPosGuide when it succeeds.
		if (checkEnd (numPort)) {
			setCurrentPos();
			return true;
		}

		bool isGet = false;
		// First asks whether any port other than p2 has a conflict with bread-eating ignored, that
		// is, whether the move left a problem behind.
		if (checkEatedPorts (p1, p2, false)) {
			// Rejects when more than one move's worth of needed goods is still off the last port
			// and the source now has its bread eaten. Example: numPerTurn 2, 7 needed, 4 on the
			// last port: 4 + 2 < 7.
			if (getFoodsEndByPort(numPort).Count + numPerTurn < numObsNeedMove() && eatedBread(p1)) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);

				// Only a bread flag set by this call is rolled back; the checks on this path set
				// none, so flags from earlier accepted moves stay.
				if(list_goods_removed.Count > removed){
					list_goods_removed[list_goods_removed.Count-1].GetComponent<AIGoods>().eated = false;
					list_goods_removed.RemoveAt(list_goods_removed.Count-1);
				}

				return false;
			}

			// With bread-eating counted, a remaining conflict elsewhere rejects the move; the
			// bread branch of eatedPort can flag a bread on the way, and the rollback below clears
			// the newest flag added by this call.
			if (checkEatedPorts (p1, p2, true)) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);

				if(list_goods_removed.Count > removed){
					list_goods_removed[list_goods_removed.Count-1].GetComponent<AIGoods>().eated = false;
					list_goods_removed.RemoveAt(list_goods_removed.Count-1);
				}
				
				return false;
			}
			// A conflict elsewhere that passes both checks is accepted, and handling goes on with
			// p2.
			isGet = false;
		} else {
			// With no conflict elsewhere, leaving the only remaining bread to be eaten on p1 is
			// rejected while more than one move's worth of needed goods is outstanding; the empty
			// else-if that follows still runs checkEatedPorts with bread counted, which can flag
			// breads eaten.
			if(getFoodsEndByPort(numPort).Count + numPerTurn < numObsNeedMove() && getObsByOrder(1).Count == 1){
				if(getObsByOrder(1, p1).Count > 0 && eatedBread(p1)){
					setPos (ob, p1, p1);
					setPos (ob1, p1, p1);
					setPos (ob2, p1, p1);
					
					if(list_goods_removed.Count > removed){
						list_goods_removed[list_goods_removed.Count-1].GetComponent<AIGoods>().eated = false;
						list_goods_removed.RemoveAt(list_goods_removed.Count-1);
					}
					
					return false;
				}
			}else if(getObsByOrder(1).Count > 1 && checkEatedPorts (p1, p2, true)){
				
			}
		}

		if (!isGet) {

			// A revisit returns false without popping, since nothing was added, though an older
			// match may have trimmed newer snapshots.
			bool ischeck = setCurrentPos ();
			if (!ischeck) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}

			// p2 without a conflict, bread aside: if it holds no uneaten bread, the move succeeds.
			if (!eatedPort (p2, false)) {
				List<GameObject> currentObs5 = getObsByOrder(1,p2);
				if(currentObs5.Count == 0){
					return true;
				}
				
				// A bread on p2 that would be eaten is handled by accepting near-finished states
				// below or by moving the breads on.
				if (eatedBread (p2)) {
					if (numTurn > 30) {
						setPos (ob, p1, p2);
						setPos (ob1, p1, p2);
						setPos (ob2, p1, p2);
						if(ischeck){
							removeCurrent();
						}
						return false;
					}

					// Near the end: at most one move's worth of needed goods off the last port,
					// and ports numPort-2 and numPort-3 hold no needed goods or do not exist, so
					// the bread is left as it is; with numPort 3 only port 1 is checked.
					if(numObsNeedMove()-getFoodsEndByPort(numPort).Count <= numPerTurn){
						if(numPort-2 < 1 || (numPort-2 >0 && getFoodsEndByPort(numPort-2).Count == 0)){
							if(numPort-3 < 1 || (numPort-3>=1 && getFoodsEndByPort(numPort-3).Count == 0)){
								return true;
							}
						}
					}

					// A forward move into the port before last that empties the source and leaves
					// p2 with at most two moves' worth of goods is kept.
					if (p1 < p2 && p2 == numPort - 1 && getByPort (p1).Count == 0 && getByPort (p2).Count <= numPerTurn * 2) {
						return true;
					}

					// A backward move off the last port is kept when p2 is small enough and the
					// needed goods on p1 and p2 together number numObsNeedMove.
					if (p1 > p2 && p1 == numPort 
					    && getByPort (p2).Count <= numPerTurn * 2 
					    && getFoodsEndByPort(p2).Count + getFoodsEndByPort(p1).Count == numObsNeedMove()) {
						return true;
					}

					// Up to three breads on p2, in list_goods order, are moved on as one group.
					GameObject g1 = currentObs5 [0];
					GameObject g2 = currentObs5.Count > 1 ? currentObs5 [1] : null;
					GameObject g3 = currentObs5.Count > 2 ? currentObs5 [2] : null;
					// Target is the next port, unless that is where the group came from and the
					// same goods would go straight back; then it is p2-1. Example: a bread moved
					// from port 3 to 2 as ob gives p = 3 = p1, so p becomes 1.
					int p = p2 + 1;

					// On level 38 the bread relocation is skipped for a move from port 3 to port
					// 2.
					if(gameControll.this_level != 38 || p1 != 3 || p2 != 2){

						if (p == p1 && g1 == ob) {
							if (ob1 == null || g2 == ob1) {
								p = p2 - 1;
								if (p == p1 && g1 == ob) {
									if (ob1 == null || g2 == ob1) {
										p = p2 - 2;
									}
								}
							}
						}

						// p is checked to lie in 1 to numPort before recursing; if the breads move
						// on, the whole move succeeds.
						if (p >= 1 && p <= numPort &&  moveObtoPort2_2(g1, g2, g3, p2, p, numTurn + 1)) {
							return true;
						}
					}
				} else {
					// The breads on p2 are not eaten, so the move stands.
					return true;
				}
			}else{
				// p2 has a conflict without bread: still kept near the end if p2 is one of the
				// last two ports, the two ports before them are empty, and with bread counted p2
				// shows no conflict; that check can flag a bread eaten and return false, so the
				// kept state may include an eaten bread.
				List<GameObject> currentObs6 = getObsByOrder(1,p2);
				if(currentObs6.Count > 0 && getFoodsEndByPort(numPort).Count >= numObsNeedMove() - numPerTurn){
					if(p2 == numPort || p2 == numPort - 1){
						if(numPort-2 <1 || getByPort(numPort-2).Count == 0){
							if(numPort-3 <1 || getByPort(numPort-3).Count == 0){
								if(!eatedPort(p2, true)){
									return true;
								}
							}
						}
					}
				}
			}

			if (numTurn > 30) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}

			// Goods on p2 after the move, by ascending order, including the group just moved.
			List<GameObject> currentObs7 = getByPort(p2);
			if(gameControll.this_level == 37 || gameControll.this_level == 10){
				currentObs7 = obsX;
			}
			// checkOnlyPortBefor marks that breads are on p2; it changes how the loop below steps
			// through group sizes.
			bool checkOnlyPortBefor = false;
			int numDiv = 1;
			int increase = 1;

			if(currentObs7.Where(s=>s.GetComponent<AIGoods>().order == 1).ToList().Count > 0){
				checkOnlyPortBefor = true;
				if(eatedBread(p2))
				{
					// If p2's bread is eaten, the first group size is the number of breads, or 1
					// when there are more than numPerTurn, and with more than one the size counts
					// down. Example: numPerTurn 3 and two breads give numDiv 2, increase -1.
					numDiv = currentObs7.Where(s=>s.GetComponent<AIGoods>().order == 1).ToList().Count <= numPerTurn ? currentObs7.Where(s=>s.GetComponent<AIGoods>().order == 1).ToList().Count: 1;
					increase = numDiv > 1 ? -1 : 1;
				}
			}


			// If p2 is the port before last, holds every good not on the last port, and those fit
			// in one move, they are moved together.
			if (p2 == numPort - 1) {
				List<GameObject> currentObs8 = getByPort(numPort);
				if (currentObs8.Count + currentObs7.Count == list_goods.Count && currentObs7.Count <= numPerTurn) {
					numDiv = currentObs7.Count;
				}
			}
			List<int> checkedOrder = new List<int>();

			// checkOrder is read at index 0 below, so ob must not be null.
			List<int> checkOrder = new List<int>();
			if(ob != null){
				checkOrder.Add(ob.GetComponent<AIGoods>().order);
			}
			if(ob1 != null){
				checkOrder.Add(ob1.GetComponent<AIGoods>().order);
			}
			if(ob2 != null){
				checkOrder.Add(ob2.GetComponent<AIGoods>().order);
			}
			int i1 = 0; 
			// Tries groups led by currentObs7[i1], one size at a time; each order leads once per
			// size.
			while(i1 < currentObs7.Count){

				if(!checkedOrder.Contains(currentObs7[i1].GetComponent<AIGoods>().order)){

					checkedOrder.Add(currentObs7[i1].GetComponent<AIGoods>().order);
					if(numDiv == 1){
						if(p2 < numPort ){
							// The same order arriving alone from the next port would just go back,
							// so it is sent to the port before instead.
							if(checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order  && p2+1 == p1 && checkOrder.Count == 1){
								if(moveObtoPort2_2( currentObs7[i1], null, null, p2, p2 - 1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}
							}else{
								bool istrue = moveObtoPort2_2( currentObs7[i1], null, null, p2, p2 + 1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}
							}
						}else{
							// On the last port the single order just moved is not sent back;
							// others go to p1, then to p1-1 when that fails.
							if(!(checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder.Count == 1)){
								bool istrue = moveObtoPort2_2( currentObs7[i1], null, null, p2, p1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										bool istrue2 = moveObtoPort2_2( currentObs7[i1], null, null, p2, p1-1, numTurn+1);
										if(istrue2){
											if(setCurrentPos()){
												return true;
											}
										}
									}
								}
							}
						}
					}else if(numDiv == 2 && numPerTurn >= 2){
						// Pairs a lead with later goods of different orders; a second order
						// already paired with this lead is not tried again.
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs7.Count; i++){
							if(checkedOrder2.Contains(currentObs7[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs7[i].GetComponent<AIGoods>().order);
							if(numPort > p2){
								if(checkOrder[0] == 1 && currentObs7[i1].GetComponent<AIGoods>().order == 7 && p1 == 3 && p2 == 2){
									UnityEngine.Debug.Log("123");
								}
								// The same pair arriving from the next port goes to p2-1 instead
								// of back.
								if(p2+1 == p1 && checkOrder.Count == 2 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order 
								   && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order){

									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p2-1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p2 + 1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}
							}else{
								// On the last port the pair just moved is skipped; other pairs go
								// to p1, then p1-1.
								if(checkOrder.Count == 2 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order 
								   && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p1-1, numTurn+1)){
											if(setCurrentPos()){
												return true;
											}
										}else{
											continue;
										}
									}else{
										continue;
									}
								}
							}
						}
					}else if(numDiv == 3 && numPerTurn >= 3){
						// Triples: i and j pick partners after the lead, each distinct by order at
						// its position.
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs7.Count; i++){
							List<int> checkedOrder3 = new List<int>();
							if(checkedOrder2.Contains(currentObs7[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs7[i].GetComponent<AIGoods>().order);
							for(int j = i + 1; j < currentObs7.Count; j++){
								if(checkedOrder3.Contains(currentObs7[j].GetComponent<AIGoods>().order))
									continue;
								checkedOrder3.Add(currentObs7[j].GetComponent<AIGoods>().order);
								if(numPort > p2){
									if(p2<p1 && checkOrder.Count == 3 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order 
									   && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order 
									   && checkOrder[2] == currentObs7[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p2 + 1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									if(checkOrder.Count == 3 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order 
									   && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order 
									   && checkOrder[2] == currentObs7[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										if(p1 - 1 >= 1){
											if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p1-1, numTurn+1)){
												if(setCurrentPos()){
													return true;
												}
											}else{
												continue;
											}
										}else{
											continue;
										}
									}
								}
							}
						}
					}
				}
				// With breads on p2 and more than two goods, the lead at index 0 is retried at
				// each group size before i1 moves on; once numDiv leaves 1 to numPerTurn-1 it
				// resets to 1, checkedOrder becomes just 0 and i1 moves to 1. Example, numPerTurn
				// 3, increase 1: index 0 tries sizes 1, 2, 3, then the rest runs at sizes 1, 2, 3
				// from index 1; with increase -1 from 2, index 0 tries 2, then 1, then resets.
				if(i1 == 0 && checkOnlyPortBefor && numDiv < numPerTurn && numDiv >= 1 && currentObs7.Count > 2){
					checkedOrder.Clear();
					numDiv += increase;
				}else {
					if(i1 == 0 && checkOnlyPortBefor){
						if(numDiv >= numPerTurn || numDiv < 1){
							if(currentObs7.Count > 2){
								checkedOrder.Clear();
								checkedOrder.Add(0);
								numDiv = 1;
							}
						}
					}
					i1++;
					// After the last lead, the next size restarts from index 1 when breads are
					// present, else from 0, until numDiv reaches numPerTurn.
					if(i1 == currentObs7.Count && numDiv < numPerTurn && numDiv >= 1){
						checkedOrder.Clear();
						i1 = checkOnlyPortBefor ? 1 : 0;
						numDiv++;
					}
					continue;
				}
			}

			// Every group failed, so the snapshot taken above is popped before the goods return to
			// p1.
			if(ischeck){
				removeCurrent();
			}
		}

		setPos (ob, p1, p1);
		setPos (ob1, p1, p1);
		setPos (ob2, p1, p1);
		return false;
	}
	
	/// <summary>
	/// Recursive move with depth limit 6 that recurses only into itself. When the moved good is a
	/// bread landing on p2, it runs itself again with the same ports and depth+1, ignoring the
	/// result; otherwise it keeps a new arrangement when p2 has no conflict, or tries to clear p2
	/// and undoes the move on failure.
	/// </summary>
	bool moveObtoPort2_1(GameObject ob, GameObject ob1, GameObject ob2, int p1, int p2, int numTurn){
		setPos (ob, p1, p2);
		setPos (ob1, p1, p2);
		setPos (ob2, p1, p2);
		if (checkEnd (numPort)) {
			setCurrentPos();
			return true;
		}
		if (eatedPort (p1)) {
			setPos (ob, p1, p1);
			setPos (ob1, p1, p1);
			setPos (ob2, p1, p1);
			return false;
		}
		List<GameObject> currentObs5 = getObsByOrder(1,p2);
		bool isBreadOnly = true;
		if (currentObs5.Count > 0) {
			// The goods already sit on p2, so the repeated call sets the same ports again; its
			// result is ignored and execution continues below.
			if(currentObs5.Contains(ob)){
				if(!eatedBread(p2)){
					if (!eatedPort (p2, false)) {
						if(setCurrentPos()){
							return true;
						}
					}else{
						moveObtoPort2_1(ob, ob1, ob2, p1, p2, numTurn + 1);
					}
				}else{
					if (!eatedPort (p2, false)) {
						moveObtoPort2_1(ob, ob1, ob2, p1, p2, numTurn + 1);
					}else{
						moveObtoPort2_1(ob, ob1, ob2, p1, p2, numTurn + 1);
					}
				}
			}
			if (!eatedPort (p2, false)) {
				isBreadOnly = false;
			} else {
				// Clears the newest bread flag but leaves its entry in list_goods_removed.
				if (list_goods_removed.Count > 0) {
					list_goods_removed [list_goods_removed.Count - 1].GetComponent<AIGoods> ().eated = false;
				}
				if (eatedPort (p2, true)) {

				} else {
					if (setCurrentPos ()) {
						return true;
					}
				}
			}
		} else {
			if (eatedPort (p2, false)) {

			} else {
				if (setCurrentPos ()) {
					return true;
				}
			}
		}
		UnityEngine.Debug.Log ("step_1");
		// Depth limit of 6 for the clearing search.
		if (numTurn > 6) {
			setPos (ob, p1, p1);
			setPos (ob1, p1, p1);
			setPos (ob2, p1, p1);
			return false;
		}
		bool ischeck = setCurrentPos ();
		if (!ischeck) {
			setPos (ob, p1, p1);
			setPos (ob1, p1, p1);
			setPos (ob2, p1, p1);
			return false;
		}

		// The clearing loop below follows moveObtoPort2's, with recursion into this method.
		List<GameObject> currentObs = getByPort (p2);
		int numDiv = 1;
		if (p2 == numPort-1) {
			List<GameObject> currentObs2 = getByPort(numPort);
			if (currentObs2.Count + currentObs.Count == list_goods.Count && currentObs.Count <= numPerTurn) {
				numDiv = currentObs.Count;
			}
		}
		List<int> checkedOrder = new List<int>();

		List<int> checkOrder = new List<int>();
		if(ob != null){
			checkOrder.Add(ob.GetComponent<AIGoods>().order);
		}
		if(ob1 != null){
			checkOrder.Add(ob1.GetComponent<AIGoods>().order);
		}
		if(ob2 != null){
			checkOrder.Add(ob2.GetComponent<AIGoods>().order);
		}
		int i1 = 0; 
		while(i1 < currentObs.Count){
			if(!checkedOrder.Contains(currentObs[i1].GetComponent<AIGoods>().order)){
				checkedOrder.Add(currentObs[i1].GetComponent<AIGoods>().order);
				if(numDiv == 1){
					if(p2 < numPort ){
						if(!(checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order  && p2<p1 && checkOrder.Count == 1)){
							bool istrue = moveObtoPort2_1( currentObs[i1], null, null, p2, p2 + 1, numTurn+1);
							if(istrue){
								if(setCurrentPos()){
									return true;
								}
							}
						}
					}else{
						if(!(checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder.Count == 1)){
							bool istrue = moveObtoPort2_1( currentObs[i1], null, null, p2, p1, numTurn+1);
							if(istrue){
								if(setCurrentPos()){
									return true;
								}
							}else{
								if(p1 - 1 >= 1){
									bool istrue2 = moveObtoPort2_1( currentObs[i1], null, null, p2, p1-1, numTurn+1);
									if(istrue2){
										if(setCurrentPos()){
											return true;
										}
									}
								}
							}
						}
					}
				}else if(numDiv == 2 && numPerTurn >= 2){
					List<int> checkedOrder2 = new List<int>();
					for(int i = i1 + 1; i < currentObs.Count; i++){
						if(checkedOrder2.Contains(currentObs[i].GetComponent<AIGoods>().order))
							continue;
						checkedOrder2.Add(currentObs[i].GetComponent<AIGoods>().order);
						if(numPort > p2){
							if(p2<p1 && checkOrder.Count == 2 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order){
								continue;
							}
							if(moveObtoPort2_1( currentObs[i1], currentObs[i], null, p2, p2 + 1, numTurn+1)){
								if(setCurrentPos()){
									return true;
								}
							}else{
								continue;
							}
						}else{
							if(checkOrder.Count == 2 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order){
								continue;
							}
							if(moveObtoPort2_1( currentObs[i1], currentObs[i], null, p2, p1, numTurn+1)){
								if(setCurrentPos()){
									return true;
								}
							}else{
								if(p1 - 1 >= 1){
									if(moveObtoPort2_1( currentObs[i1], currentObs[i], null, p2, p1-1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									continue;
								}
							}
						}
					}
				}else if(numDiv == 3 && numPerTurn >= 3){
					List<int> checkedOrder2 = new List<int>();
					for(int i = i1 + 1; i < currentObs.Count; i++){
						List<int> checkedOrder3 = new List<int>();
						if(checkedOrder2.Contains(currentObs[i].GetComponent<AIGoods>().order))
							continue;
						checkedOrder2.Add(currentObs[i].GetComponent<AIGoods>().order);
						for(int j = i + 1; j < currentObs.Count; j++){
							if(checkedOrder3.Contains(currentObs[j].GetComponent<AIGoods>().order))
								continue;
							checkedOrder3.Add(currentObs[j].GetComponent<AIGoods>().order);
							if(numPort > p2){
								if(p2<p1 && checkOrder.Count == 3 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs[j].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2_1( currentObs[i1], currentObs[i], currentObs[j], p2, p2 + 1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									continue;
								}
							}else{
								if(checkOrder.Count == 3 && checkOrder[0] == currentObs[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs[j].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2_1( currentObs[i1], currentObs[i], currentObs[j], p2, p1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										if(moveObtoPort2_1( currentObs[i1], currentObs[i], currentObs[j], p2, p1-1, numTurn+1)){
											if(setCurrentPos()){
												return true;
											}
										}else{
											continue;
										}
									}else{
										continue;
									}
								}
							}
						}
					}
				}
			}
			i1++;
			if(i1 == currentObs.Count && numDiv < numPerTurn){
				checkedOrder.Clear();
				i1 = 0;
				numDiv ++;
			}
		}
		UnityEngine.Debug.Log("abc--" + numDiv);
		// Pops the snapshot taken before the clearing loop.
		removeCurrent();
		
		setPos (ob, p1, p1);
		setPos (ob1, p1, p1);
		setPos (ob2, p1, p1);
		return false;
	}

	/// <summary>
	/// Variant of moveObtoPort2_2 with fewer acceptance rules, recursing into moveObtoPort2_2. A
	/// conflict elsewhere that passes the bread-counted check skips all p2 handling and reaches the
	/// revert at the end, so this version moves on only when no other port reports a conflict with
	/// bread-eating ignored.
	/// </summary>
	bool moveObtoPort2_21(GameObject ob, GameObject ob1, GameObject ob2, int p1, int p2, int numTurn){
		setPos (ob, p1, p2);
		setPos (ob1, p1, p2);
		setPos (ob2, p1, p2);
		List<GameObject> currentObs2 = getByPort (1);
		List<GameObject> currentObs3 = getByPort (2);
		List<GameObject> currentObs4 = getByPort (3);
		if (checkEnd (numPort)) {
			setCurrentPos();
			return true;
		}
		if (checkEatedPorts (p1, p2, false)) {
			if (checkEatedPorts (p1, p2, true)) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);

				// Clears the newest flag whenever the list is non-empty, including a flag set
				// before this call.
				if(list_goods_removed.Count > 0){
					list_goods_removed[list_goods_removed.Count-1].GetComponent<AIGoods>().eated = false;
					list_goods_removed.RemoveAt(list_goods_removed.Count-1);
				}

				return false;
			}
		} else {

			bool ischeck = setCurrentPos ();
			if (!ischeck) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}

			if (!eatedPort (p2, false)) {
				List<GameObject> currentObs5 = getObsByOrder(1,p2);
				if(currentObs5.Count == 0){
					return true;
				}
				
				if (eatedBread (p2)) {
					if (numTurn > 30) {
						setPos (ob, p1, p2);
						setPos (ob1, p1, p2);
						setPos (ob2, p1, p2);
						if(ischeck){
							removeCurrent();
						}
						return false;
					}
					if (p1 < p2 && p2 == numPort - 1 && getByPort (p1).Count == 0 && getByPort (p2).Count <= numPerTurn * 2) {
						return true;
					}
					
					// Here p1 and p2 together must hold every good in list_goods, needed or not.
					if (p1 > p2 && p1 == numPort && getByPort (p2).Count <= numPerTurn * 2 && getByPort (p2).Count + getByPort (p1).Count == list_goods.Count) {
						return true;
					}
					
					GameObject g1 = currentObs5 [0];
					GameObject g2 = currentObs5.Count > 1 ? currentObs5 [1] : null;
					GameObject g3 = currentObs5.Count > 2 ? currentObs5 [2] : null;
					int p = p2 + 1;
					
					if (p == p1 && g1 == ob) {
						if (ob1 == null || g2 == ob1) {
							p = p2 - 1;
							if (p == p1 && g1 == ob) {
								if (ob1 == null || g2 == ob1) {
									p = p2 - 2;
								}
							}
						}
					}
					
					if (p >= 1 && p <= numPort &&  moveObtoPort2_2(g1, g2, g3, p2, p, numTurn + 1)) {
						return true;
					}
				} else {
					return true;
				}
			}else{
				List<GameObject> currentObs6 = getObsByOrder(1,p2);
				// Same near-end acceptance as moveObtoPort2_2, without the checks on the two
				// earlier ports.
				if(currentObs6.Count > 0 && getFoodsEndByPort(numPort).Count >= numObsNeedMove() - numPerTurn){
					if(p2 == numPort || p2 == numPort - 1){
						if(!eatedPort(p2, true)){
							return true;
						}
					}
				}
			}
				
			if (numTurn > 30) {
				setPos (ob, p1, p1);
				setPos (ob1, p1, p1);
				setPos (ob2, p1, p1);
				return false;
			}
				
			List<GameObject> currentObs7 = getByPort(p2);

			bool checkOnlyPortBefor = false;
			if(currentObs7.Where(s=>s.GetComponent<AIGoods>().order == 1).ToList().Count > 0){
				checkOnlyPortBefor = true;
			}


			int numDiv = 1;

			if (p2 == numPort - 1) {
				List<GameObject> currentObs8 = getByPort(numPort);
				if (currentObs8.Count + currentObs7.Count == list_goods.Count && currentObs7.Count <= numPerTurn) {
					numDiv = currentObs7.Count;
				}
			}
			List<int> checkedOrder = new List<int>();
			
			List<int> checkOrder = new List<int>();
			if(ob != null){
				checkOrder.Add(ob.GetComponent<AIGoods>().order);
			}
			if(ob1 != null){
				checkOrder.Add(ob1.GetComponent<AIGoods>().order);
			}
			if(ob2 != null){
				checkOrder.Add(ob2.GetComponent<AIGoods>().order);
			}
			int i1 = 0; 
			while(i1 < currentObs7.Count){
				if(!checkedOrder.Contains(currentObs7[i1].GetComponent<AIGoods>().order)){
					checkedOrder.Add(currentObs7[i1].GetComponent<AIGoods>().order);
					if(numDiv == 1){
						if(p2 < numPort ){
							if(!(checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order  && p2<p1 && checkOrder.Count == 1)){
								bool istrue = moveObtoPort2_2( currentObs7[i1], null, null, p2, p2 + 1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}
							}
						}else{
							if(!(checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder.Count == 1)){
								bool istrue = moveObtoPort2_2( currentObs7[i1], null, null, p2, p1, numTurn+1);
								if(istrue){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										bool istrue2 = moveObtoPort2_2( currentObs7[i1], null, null, p2, p1-1, numTurn+1);
										if(istrue2){
											if(setCurrentPos()){
												return true;
											}
										}
									}
								}
							}
						}
					}else if(numDiv == 2 && numPerTurn >= 2){
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs7.Count; i++){
							if(checkedOrder2.Contains(currentObs7[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs7[i].GetComponent<AIGoods>().order);
							if(numPort > p2){
								if(p2<p1 && checkOrder.Count == 2 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order){
									// The backward step is guarded against port 0 here.
									if(p2 - 1 > 0 && moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p2-1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p2 + 1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}
							}else{
								if(checkOrder.Count == 2 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order){
									continue;
								}
								if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p1, numTurn+1)){
									if(setCurrentPos()){
										return true;
									}
								}else{
									if(p1 - 1 >= 1){
										if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], null, p2, p1-1, numTurn+1)){
											if(setCurrentPos()){
												return true;
											}
										}else{
											continue;
										}
									}else{
										continue;
									}
								}
							}
						}
					}else if(numDiv == 3 && numPerTurn >= 3){
						List<int> checkedOrder2 = new List<int>();
						for(int i = i1 + 1; i < currentObs7.Count; i++){
							List<int> checkedOrder3 = new List<int>();
							if(checkedOrder2.Contains(currentObs7[i].GetComponent<AIGoods>().order))
								continue;
							checkedOrder2.Add(currentObs7[i].GetComponent<AIGoods>().order);
							for(int j = i + 1; j < currentObs7.Count; j++){
								if(checkedOrder3.Contains(currentObs7[j].GetComponent<AIGoods>().order))
									continue;
								checkedOrder3.Add(currentObs7[j].GetComponent<AIGoods>().order);
								if(numPort > p2){
									if(p2<p1 && checkOrder.Count == 3 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs7[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p2 + 1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										continue;
									}
								}else{
									if(checkOrder.Count == 3 && checkOrder[0] == currentObs7[i1].GetComponent<AIGoods>().order && checkOrder[1] == currentObs7[i].GetComponent<AIGoods>().order && checkOrder[2] == currentObs7[j].GetComponent<AIGoods>().order){
										continue;
									}
									if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p1, numTurn+1)){
										if(setCurrentPos()){
											return true;
										}
									}else{
										if(p1 - 1 >= 1){
											if(moveObtoPort2_2( currentObs7[i1], currentObs7[i], currentObs7[j], p2, p1-1, numTurn+1)){
												if(setCurrentPos()){
													return true;
												}
											}else{
												continue;
											}
										}else{
											continue;
										}
									}
								}
							}
						}
					}
				}
				if(i1 == 0 && p2 == 3 && checkOnlyPortBefor){
					UnityEngine.Debug.Log("123");
				}
				// Here group sizes only count up, and the lead at index 0 is retried without a
				// minimum list length.
				if(i1 == 0 && checkOnlyPortBefor && numDiv < numPerTurn){
					checkedOrder.Clear();
					numDiv++;
				}else {
					if(i1 == 0 && checkOnlyPortBefor){
						if(numDiv >= numPerTurn){

							checkedOrder.Clear();
							
							checkedOrder.Add(0);
							numDiv = 1;
						}


					}
					i1++;
					if(i1 == currentObs7.Count && numDiv < numPerTurn && numDiv >= 1){
						checkedOrder.Clear();
						i1 = checkOnlyPortBefor ? 1 : 0;
						numDiv++;
					}
					continue;
				}
			}
			
			if(ischeck){
				removeCurrent();
			}
		}
		
		setPos (ob, p1, p1);
		setPos (ob1, p1, p1);
		setPos (ob2, p1, p1);
		return false;
	}

	/// <summary>
	/// Moves a set of goods and, if a bread on the target is then eaten, moves them one port
	/// further; it returns false on every path and puts nothing back, and the depth it passes down
	/// is numPerTurn + 1.
	/// </summary>
	bool moveBread(List<GameObject> obs, int p1, int p2, int numTurn){
		if (numTurn > 6) {
			return false;
		}
		foreach (GameObject g in obs) {
			setPos (g, p1, p2);
		}
		if (eatedBread (p2)) {
			moveBread(obs, p2, p2 + 1, numPerTurn+1);
		}
		return false;
	}

	/// <summary>
	/// Done when no needed, uneaten good sits off port p; eaten and notNeed goods do not block. On
	/// success it also passes poses to gc.getPosGuide, including from inside trial moves.
	/// </summary>
	public bool checkEnd(int p){
		List<GameObject> doneObs = list_goods.Where (s => s.GetComponent<AIGoods>().notNeed == false && s.GetComponent<AIGoods>().port != p && !s.GetComponent<AIGoods>().eated).ToList();
		if (doneObs.Count > 0) {
			return false;
		}
		UnityEngine.Debug.Log ("done");
		gc.getPosGuide (poses);
		return true;
	}

	/// <summary>
	/// Any port other than p2 with a conflict, bread counted; p1 is not used. The scan stops at the
	/// first port that reports one, so bread flags are set only on ports reached before it.
	/// </summary>
	bool checkEatedPorts(int p1, int p2){
		for (int i = 1; i <= numPort; i++) {
			if (i != p2) {
				if (eatedPort (i, true)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same scan with the bread rule chosen by val.
	/// </summary>
	bool checkEatedPorts(int p1, int p2, bool val){
		for (int i = 1; i <= numPort; i++) {
			if (i != p2) {
				if (eatedPort (i, val)) {
					return true;
				}
			}
		}
		return false;
	}

//Ăn lấy mới
	public bool eatedPort(int port){
		// Reports whether goods on one port would eat each other, reading them highest order first
		// with eaten goods left out. Order 4 without order 3 is safe. A bread without order 11
		// returns false, but if some good there eats "1" the first bread is flagged eaten and
		// listed in list_goods_removed. With order 11 present only an eater of "11" counts.
		List<GameObject> currentObs = getByPortDesc (port);

		List<GameObject> coMerge = getObsByOrder (4, currentObs);
		List<GameObject> ranMerge = getObsByOrder (3, currentObs);
		List<GameObject> breads = getObsByOrder (1, currentObs);
		List<GameObject> breadEffects = getObsByOrder (11, currentObs);
		if (coMerge.Count > 0 && ranMerge.Count == 0) {
			return false;
		}
		if (breads.Count > 0 && breadEffects.Count == 0) {
			List<GameObject> foodEffects = getObsByFoods("1", currentObs);
			if(foodEffects.Count > 0){
				list_goods_removed.Add(breads[0]);
				breads[0].GetComponent<AIGoods>().eated = true;
			}
			return false;
		}
		// With order 11 present and nothing eating it, the per-food rules are not checked and the
		// result is false.
		if (breadEffects.Count > 0) {
			List<GameObject> foodEffects = getObsByFoods ("11", currentObs);
			if (foodEffects.Count > 0) {
				return true;
			}
		} else {
			// Each order is checked once, using the food string of its first good in descending
			// order.
			List<int> checkedOrder = new List<int>();
			for(int i= 0; i< currentObs.Count; i++){

				GameObject ob = currentObs[i];
				if(checkedOrder.Contains(ob.GetComponent<AIGoods>().order)){
					continue;
				}
				checkedOrder.Add(ob.GetComponent<AIGoods>().order);
				string foodEffect = ob.GetComponent<AIGoods>().food;

				List<GameObject> currentFoods = getObsByOrder(ob.GetComponent<AIGoods>().order, currentObs);

				int currentCou = currentFoods.Count();

				// A food lists target orders joined by '_'; no suffix means any target present is
				// a conflict, '-1' only when this order has at least as many goods as the target,
				// '-2' only when it has more. Example: two order-2 goods with food "3-2" and one
				// order-3 good: 2 > 1, so true.
				int preventFood = 0;
				if(!string.IsNullOrEmpty(foodEffect)){
					string[] sub = foodEffect.Split('_');
					for(int j=0; j<sub.Length; j++){
						string item = sub[j];
						// preventFood is not reset between entries, so an entry without a suffix
						// after a suffixed one keeps that mode; int.Parse throws on a part that is
						// not a number.
						if(sub[j].Contains("-")){
							item = sub[j].Split('-')[0];
							preventFood = int.Parse(sub[j].Split('-')[1]);
						}
						List<GameObject> foodEffect2 = getObsByOrder(int.Parse(item), currentObs);
						if(foodEffect2.Count > 0){
							if(preventFood == 0){
								return true;
							}else if(preventFood == 1){
								if(currentCou >= foodEffect2.Count ){
									return true;
								}
							}else if(preventFood == 2){
								if(currentCou > foodEffect2.Count ){
									return true;
								}
							}
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same rules, but the bread branch runs only when eatBread is true, and entries that are
	/// exactly "1" are skipped, so eating bread alone is not a conflict; an entry such as "1-2" is
	/// still parsed.
	/// </summary>
	public bool eatedPort(int port, bool eatBread){
		List<GameObject> currentObs = getByPortDesc (port);

		List<GameObject> coMerge = getObsByOrder (4, currentObs);
		List<GameObject> ranMerge = getObsByOrder (3, currentObs);
		List<GameObject> breads = getObsByOrder (1, currentObs);
		List<GameObject> breadEffects = getObsByOrder (11, currentObs);
		if (coMerge.Count > 0 && ranMerge.Count == 0) {
			return false;
		}
		if (breads.Count > 0 && breadEffects.Count == 0 && eatBread) {
			List<GameObject> foodEffects = getObsByFoods("1", currentObs);
			if(foodEffects.Count > 0){
				list_goods_removed.Add(breads[0]);
				breads[0].GetComponent<AIGoods>().eated = true;
			}
			return false;
		}
		if (breadEffects.Count > 0) {
			List<GameObject> foodEffects = getObsByFoods ("11", currentObs);
			if (foodEffects.Count > 0) {

				return true;
			}
		} else {
			List<int> checkedOrder = new List<int>();
			for(int i= 0; i< currentObs.Count; i++){

				GameObject ob = currentObs[i];
				if(checkedOrder.Contains(ob.GetComponent<AIGoods>().order)){
					continue;
				}
				checkedOrder.Add(ob.GetComponent<AIGoods>().order);
				string foodEffect = ob.GetComponent<AIGoods>().food;

				List<GameObject> currentFoods = getObsByOrder(ob.GetComponent<AIGoods>().order, currentObs);
				
				int currentCou = currentFoods.Count();
				
				int preventFood = 0;
				if(!string.IsNullOrEmpty(foodEffect)){
					string[] sub = foodEffect.Split('_');
					for(int j=0; j<sub.Length; j++){
						if(sub[j] == "1"){
							continue;
						}
						string item = sub[j];
						if(sub[j].Contains("-")){
							item = sub[j].Split('-')[0];
							preventFood = int.Parse(sub[j].Split('-')[1]);
						}
						List<GameObject> foodEffect2 = getObsByOrder(int.Parse(item), currentObs);
						if(foodEffect2.Count > 0){
							if(preventFood == 0){
								return true;
							}else if(preventFood == 1){
								if(currentCou >= foodEffect2.Count ){
									return true;
								}
							}else if(preventFood == 2){
								if(currentCou > foodEffect2.Count ){
									return true;
								}
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when the port holds an uneaten bread, no order 4, and some good there eats "1"; unlike
	/// eatedPort, order 4 blocks even when order 3 is present, and nothing is flagged.
	/// </summary>
	public bool eatedBread(int port){
		List<GameObject> currentObs = getByPortDesc (port);

		List<GameObject> coMerge = getObsByOrder (4, currentObs);
		List<GameObject> breads = getObsByOrder (1, currentObs);
		if (coMerge.Count > 0) {
			return false;
		} else {
			if(breads.Count > 0){
				List<GameObject> foodEffects = getObsByFoods("1", currentObs);
				if(foodEffects.Count > 0){
					return true;
				}else{
					return false;
				}
			}else{
				return false;
			}
		}
	}

	/// <summary>
	/// Only new_port is written, so callers undo a move by passing the source port twice; null
	/// goods are skipped, which lets groups pass null partners.
	/// </summary>
	public void setPos(GameObject ob, int old_port, int new_port){
		if (ob != null) {
			ob.GetComponent<AIGoods>().port = new_port;
		}
	}

	/// <summary>
	/// All three overloads leave out eaten goods; the list overload keeps the given list's order.
	/// </summary>
	public List<GameObject> getObsByOrder(int order){
		return list_goods.Where (s =>!s.GetComponent<AIGoods>().eated && s.GetComponent<AIGoods>().order == order).ToList ();
	}

	public List<GameObject> getObsByOrder(int order, int port){
		return list_goods.Where (s => !s.GetComponent<AIGoods>().eated && s.GetComponent<AIGoods>().order == order && s.GetComponent<AIGoods>().port == port).ToList ();
	}

	public List<GameObject> getObsByOrder(int order, List<GameObject> list){
		return list.Where (s => s.GetComponent<AIGoods>().order == order && !s.GetComponent<AIGoods>().eated).ToList ();
	}

	/// <summary>
	/// Matches a good when any '_' entry of its food, before an optional '-', equals food; every
	/// good in the list needs a non-null food, since Split is called on it.
	/// </summary>
	public List<GameObject> getObsByFoods(string food, List<GameObject> list){
		return list.Where (s => s.GetComponent<AIGoods>().food.Split('_').Any(f => f.Split('-')[0] == food) && !s.GetComponent<AIGoods>().eated).ToList ();
	}

	/// <summary>
	/// Ascending by order, so index 0 holds the lowest order on the port, which the index-1
	/// restarts in the move searches rely on.
	/// </summary>
	public List<GameObject> getByPort(int port){
		return list_goods.Where (s => s.GetComponent<AIGoods>().port == port && !s.GetComponent<AIGoods>().eated).OrderBy(s=>s.GetComponent<AIGoods>().order).ToList ();// where is key word port
	}

	/// <summary>
	/// Like getByPort but without notNeed goods; used to count progress on the last port.
	/// </summary>
	public List<GameObject> getFoodsEndByPort(int port){
		return list_goods.Where (s => s.GetComponent<AIGoods>().port == port 
		                          && !s.GetComponent<AIGoods>().notNeed && !s.GetComponent<AIGoods>().eated).OrderBy(s=>s.GetComponent<AIGoods>().order).ToList ();// where is key word port
	}

	public List<GameObject> getByPortDesc(int port){
		return list_goods.Where (s => s.GetComponent<AIGoods> ().port == port && !s.GetComponent<AIGoods>().eated).OrderByDescending (s=>s.GetComponent<AIGoods>().order).ToList ();
	}

	/// <summary>
	/// Counts needed goods including eaten ones, while getFoodsEndByPort counts only uneaten ones.
	/// </summary>
	public int numObsNeedMove(){
		return list_goods.Where (s => s.GetComponent<AIGoods> ().notNeed == false).ToList().Count;
	}

	/// <summary>
	/// Writes poses as C# array initializer text, one row per snapshot. Example: snapshots [1,2]
	/// and [2,2] give "new int[,]{", "{1,2},", "{2,2}", "}," on separate lines.
	/// </summary>
	public void saveMap(){
		string posNew = "new int[,]{\r\n";

		for (int i = 0; i < poses.Count; i++) {
			string addPos = "{";
			// Row width comes from poses[0], so all snapshots are taken to have the same length;
			// with no snapshots only the braces are written.
			for (int j = 0; j < poses[0].Length; j++) {
				if (j < poses[0].Length-1) {
					addPos += poses [i] [j] + ",";
				}else{
					addPos += poses [i] [j];
				}
			}
			if (i < poses.Count-1) {
				addPos += "},\r\n";
			} else {
				addPos += "}\r\n";
			}
			posNew += addPos;
		}
		// The block ends with "}," and WriteLine adds a final newline.
		posNew += "},";

		saveMap (posNew);
	}

	/// <summary>
	/// Appends to map_guide.txt under Application.persistentDataPath, creating the file when
	/// missing; each call adds one block.
	/// </summary>
	public void saveMap(string s){
		string path = "/map_guide.txt";
		string savePath = Application.persistentDataPath + path;
		if (File.Exists (savePath)) {
			
			StreamWriter writer;
			writer = new StreamWriter(savePath, true);
			writer.WriteLine(s);
			writer.Close();
			
		}
		else
		{
			StreamWriter writer;
			writer = new StreamWriter(savePath);
			writer.WriteLine(s);
			writer.Close();

		}
		UnityEngine.Debug.Log ("save done");
	}
}
