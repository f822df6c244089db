/*
 * Drives the main menu. Escape closes the options panel first, then the credits, and otherwise
 * opens the quit board. The play button's collider is disabled while a board covers it. While
 * shown, the credits scroll upward and wrap back. At start, after a short delay, the daily hint
 * count stored in PlayerPrefs is topped up.
 */
using UnityEngine;

public class mainMenuControll : MonoBehaviour
{
	public GameObject option,play;
	public GameObject creditBoard;
	public GameObject quitBoard;
	public GameObject credit;
	public bool showCredit;
	
	void Start ()
	{
		SoundController.GetInstance ().getSound ();
		Invoke ("checkDateHint", 0.2f);
		credit.transform.localPosition = new Vector3(0,-150,0);
	}
	public void LateUpdate(){
		if (showCredit) {
			credit.transform.Translate(Vector3.up*Time.deltaTime);
			// Past y 400 the credits jump back to -200, so the roll loops while visible.
			if(credit.transform.localPosition.y>400){
				credit.transform.localPosition = new Vector3(0,-200,0);
			}
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (option.activeSelf) {
				showOption (false);
			} else if (showCredit) {
				showCreditBoard (0);
			} else {
				showQuitBoard (true);
			}
		}
	}
	public void showQuitBoard(bool val){
		quitBoard.SetActive (val);
		play.GetComponent<Collider2D> ().enabled = !val;
	}
	public void showOption(bool val){
		option.SetActive (val);
		play.GetComponent<Collider2D> ().enabled = !val;
	}
	public void showCreditBoard(int val){
		if (val == 0) {
			creditBoard.SetActive(false);
			showCredit = false;
			showOption(true);
		}
		if (val == 1) {
			creditBoard.SetActive(true);
			showCredit= true;
			showOption(false);
			play.GetComponent<Collider2D> ().enabled = false;
		}
		credit.transform.localPosition = new Vector3(0,-300,0);
	}
	public void checkDateHint(){
		
		System.DateTime today = System.DateTime.Today;
		string tstring = PlayerPrefs.GetString ("last_date");
		int num = PlayerPrefs.GetInt ("num_hint");
		if (!string.IsNullOrEmpty (tstring)) {
			System.DateTime lastDate = System.DateTime.Parse (tstring);
			double diff = (today - lastDate).TotalDays;
			int d = (int)diff;
			if (diff > 0) {
				// Adds three hints per whole elapsed day, capped at 9; for example, 4 hints and 2
				// days give min(4 + 6, 9) = 9.
				num = (num + d*3)>9 ? 9:(d*3 + num);
				GameObject b = GameObject.Find ("textOpen");
				b.transform.FindChild ("1").GetComponent<stringWriter> ().showText (); 
			}
		} else {
			// With no stored date, the count starts at 3 hints.
			num = 3;
		}
		PlayerPrefs.SetString ("last_date", today.ToShortDateString ());
		PlayerPrefs.SetInt ("num_hint", num);
	}
}
