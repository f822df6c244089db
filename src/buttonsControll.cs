/*
 * Handles clicks for many buttons that share this script, choosing each button's action from its
 * GameObject name. Start caches the game controller from the object named "GC", sets the on/off
 * icons of the music and effect toggles from SoundController, places the move button, and greys
 * out the hint on level 1. OnMouseDown first handles the movement buttons, which call gc unless
 * the game is paused and return early. Every other button runs through one else-if chain that
 * loads scenes through loadingScenes relative to the current build index, opens or closes boards
 * on whichever controller sits on "GC", or flips sound settings, and then plays the button sound.
 * Other code calls changeSpriteButton and setPositionBtnWalk to set a button's direction and
 * position.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonsControll : MonoBehaviour {
	/// <summary>
	/// Set in Start from the object named "GC"; the gameplay branches of OnMouseDown call through
	/// it.
	/// </summary>
	public gameControll gc;
	/// <summary>
	/// Chooses the direction passed to moveBoat: false sends +1 and true sends -1.
	/// changeSpriteButton sets it.
	/// </summary>
	public bool moveLeft;
	// Use this for initialization
	void Start () {
		gc = GameObject.Find ("GC").GetComponent<gameControll>();
		// Shown child "2" means the setting is on and shown child "1" means it is off; OnMouseDown
		// reapplies the same mapping after each toggle.
		if (this.name == "o_music") {
			if (!SoundController.GetInstance().soundOff) {
				transform.FindChild ("2").gameObject.SetActive (true);
				transform.FindChild ("1").gameObject.SetActive (false);
			} else {
				transform.FindChild ("2").gameObject.SetActive (false);
				transform.FindChild ("1").gameObject.SetActive (true);
			}
		}
		if (this.name=="o_sound") {
			if (!SoundController.GetInstance().effectOff) {
				transform.FindChild ("2").gameObject.SetActive (true);
				transform.FindChild ("1").gameObject.SetActive (false);
			} else {
				transform.FindChild ("2").gameObject.SetActive (false);
				transform.FindChild ("1").gameObject.SetActive (true);
			}
		}
		// Moves the button onto the "posStartBtnMove" marker when the scene has one, and otherwise
		// leaves it where it was placed.
		if (this.name == "btnMove") {
			GameObject posStartBtn = GameObject.Find ("posStartBtnMove");
			if (posStartBtn != null) {
				this.transform.position = posStartBtn.transform.position;
			}
		}
		// Greys the hint on level 1, which matches OnMouseDown, where a hint click on that level
		// returns before runGuide.
		if (this.name == "o_hint" && gameControll.this_level == 1) {
			this.GetComponent<SpriteRenderer> ().color = Color.gray;
		}
	}

	void OnMouseDown(){

		// This branch has no return, so it falls through to the name chain below, matches none of
		// its names, and still plays the button sound.
		if (this.name == "btnUnderstand") {
			GoogleMobileAdsDemoScript.onClick ();
			loadingScenes.getIntance().loadingScene (1);
		}

		if (this.name == "btnMovePort") {
			// Walks onto the port only while unpaused, when getPortBoat returns 2 and requirePort
			// is above 2; with requirePort 2 the click does nothing.
			if (!gameControll.gamePause && gc.getPortBoat()==2&&gc.requirePort>2){
				gc.walkOnPort ();
			}
			return;
		}
		if (this.name == "btnMove") {
			// During the tutorial a move is allowed only at guide steps 5, 7, 9, 12, 15, 17 and
			// 19, and each of those first calls showGuide1(0.5f). Any other step, or cannotAct,
			// ignores the click.
			if (guidingBird.getInstance () && guidingBird.getInstance().isTut) {
				if (guidingBird.getInstance ().cannotAct) {
					return;
				}
				if (guidingBird.getInstance ().num == 5) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 7) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 9) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 12) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 15) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 17) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else if (guidingBird.getInstance ().num == 19) {
					guidingBird.getInstance ().showGuide1 (0.5f);
				} else {
					return;
				}
			}
			if (!gameControll.gamePause) {
				if (!moveLeft) {
					gc.moveBoat (1);
				} else {
					gc.moveBoat (-1);
				}
			}
			return;
		}
		// Moves the same way as btnMove but has no tutorial gate.
		if (this.name == "btnWalk") {
			if (!gameControll.gamePause) {
				if (!moveLeft) {
					gc.moveBoat (1);
				} else {
					gc.moveBoat (-1);
				}
			}
			return;
		}
			
		// Replay reloads the current build index; c_ok, r_yes and the back buttons load the index
		// one below it.
		if (this.name == "c_replay" || this.name == "o_replay") {
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex);
		} else if (this.name == "c_ok") {
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex - 1);
		} else if (this.name == "c_next") {
			GoogleMobileAdsDemoScript.onClick ();
			// The level counter is static, so raising it before reloading the same scene makes
			// that scene start the next level.
			gameControll.this_level++;
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex);
		} else if (this.name == "r_yes") {
			GoogleMobileAdsDemoScript.onClick ();
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex - 1);
		} else if (this.name == "pl_replay") {
			GoogleMobileAdsDemoScript.onClick ();
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex);
		} else if (this.name == "r_no") {
			// Hides the board this button belongs to and reopens the options panel.
			transform.parent.gameObject.SetActive (false);
			gc.showOption (true);
		} else if (this.name == "o_rule") {
			gc.showRuleBoard (1);
		} else if (this.name == "q_yes") {
			Application.Quit();
		} else if (this.name == "q_no") {
			GameObject.Find("GC").GetComponent<mainMenuControll> ().showQuitBoard (false);
		} else if (this.name == "o_resume") {
			gc.showOption (false);
			// Clears the static pause flag that the movement branches check.
			gameControll.gamePause = false;
		} else if (this.name == "o_selectLV") {
			gc.showOption (false);
			gc.resignBoard.SetActive (true);
		} else if (this.name == "m_resume") {
			GameObject.Find("GC").GetComponent<mainMenuControll> ().showOption (false);
		} else if (this.name == "m_credit") {
			GameObject.Find("GC").GetComponent<mainMenuControll> ().showCreditBoard (1);
		} else if (this.name == "sm_resume") {
			GameObject.Find ("GC").GetComponent<selectMapControll> ().showOption (false);
		} else if (this.name == "sc_resume") {
			GameObject.Find ("GC").GetComponent<cateControll> ().showOption (false);
			cateControll.isPause=false;
		} else if (this.name == "m_option") {
			GameObject.Find ("GC").GetComponent<mainMenuControll> ().showOption (true);
		} else if (this.name == "sm_option") {
			GameObject.Find ("GC").GetComponent<selectMapControll> ().showOption (true);
		} else if (this.name == "sc_option") {
			GameObject.Find ("GC").GetComponent<cateControll> ().showOption (true);
			// Keeps cateControll's static pause flag matching its options panel; sc_resume clears
			// it again.
			cateControll.isPause=true;
		} else if (this.name == "sc_back") {
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex - 1);
		} else if (this.name == "sl_back") {
			loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex - 1);
		} else if (this.name == "pl_option") {
			gc.showOption (true);
		} else if (this.name == "o_music") {
			// Passes the inverse of the current soundOff flag, then redraws the icons from
			// whatever soundOff reads after the call.
			SoundController.GetInstance().turnOffMusic (!SoundController.GetInstance().soundOff);
			if (!SoundController.GetInstance().soundOff) {
				transform.FindChild ("2").gameObject.SetActive (true);
				transform.FindChild ("1").gameObject.SetActive (false);
			} else {
				transform.FindChild ("2").gameObject.SetActive (false);
				transform.FindChild ("1").gameObject.SetActive (true);
			}
		} else if (this.name == "o_sound") {
			SoundController.GetInstance().turnOffEffect (!SoundController.GetInstance().effectOff);
			if (!SoundController.GetInstance().effectOff) {
				transform.FindChild ("2").gameObject.SetActive (true);
				transform.FindChild ("1").gameObject.SetActive (false);
			} else {
				transform.FindChild ("2").gameObject.SetActive (false);
				transform.FindChild ("1").gameObject.SetActive (true);
			}
		}else if (this.name == "o_hint" && !gameControll.guiding) {
			GoogleMobileAdsDemoScript.onClick ();
			if (gameControll.this_level == 1) {
				return;
			}
			gc.runGuide ();
		}
		// Every branch of the chain reaches this line except the level-1 hint return.
		SoundController.GetInstance().playButtonSound();
	}

	/// <summary>
	/// Change the sprite button.
	/// </summary>
	/// <param name="num">Direction:</param>
	///  1.right
	/// -1.left
	public void changeSpriteButton(int num=1) {
		// Sets scale x to num, so -1 mirrors the sprite. Any value other than -1 clears moveLeft;
		// for example, 0 collapses the width but still moves right.
		this.transform.localScale = new Vector3 (num, 1, 1);
		if (num == -1) {
			moveLeft = true;
		} else {
			moveLeft = false;
		}
	}

	public void setPositionBtnWalk(int num=1){
		// Uses the child of "posButn" whose name is the number; for example, num 2 uses child "2".
		Transform target = GameObject.Find ("posButn").transform.FindChild(num.ToString ());
		this.transform.position = target.transform.position;
	}
}
