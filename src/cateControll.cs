/*
 * Plays a category scene's picture book one text at a time, page by page. Start registers each
 * book's page boundaries in listA, in an order that matches indexBook, and in build index 4 opens
 * the book chosen by selectMapControll.packIndex. showText moves currentText by a signed step,
 * fades texts out and in, and calls showPage when the step crosses a page boundary. showPage hides
 * the neighbouring pages before showing the current one. Both rely on fadeTo coroutines, which
 * change sprite alpha in 30 timed steps. Escape closes the options panel, or goes back one scene
 * if it is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cateControll : MonoBehaviour {
	public GameObject option;
	public GameObject select_cate;
	public GameObject[] cate_book;
	/// <summary>
	/// The category selector has two pages, 0 and 1, and changeCatePage wraps between them.
	/// </summary>
	public int numPage;
	public int indexBook;
	GameObject selectedBook;
	public int currentPage;
	public int currentText;
	public static bool isPause;
	/// <summary>
	/// Holds the last text number on each page of book 0: texts 1–11 are on page 1, 12–17 on page 2
	/// and 18–20 on page 3. The final entry is the book's last text.
	/// </summary>
	int[] textPerPage_1 = new int[]{11,17,20};
	int[] textPerPage_2 = new int[]{6,13,23};
	/// <summary>
	/// Indexed by indexBook, so the order of the Add calls in Start must match cate_book.
	/// </summary>
	List<int[]> listA = new List<int[]> ();

	// Use this for initialization
	void Start () {
		SoundController.GetInstance ().getSound ();
		listA.Add (textPerPage_1);
		listA.Add (textPerPage_2);
		isPause=false;
		if (SceneManager.GetActiveScene ().buildIndex == 4) {
			selected_cate (selectMapControll.packIndex);
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (option.activeSelf) {
				showOption (false);
				isPause = false;
			} else {
				loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex - 1);
			}
		}
	}

	public void changeCatePage(int num) {
		// For example, 1 + 1 = 2 wraps to 0 and 0 - 1 = -1 wraps to 1. Page 0 shows children 0 and
		// 1, and page 1 shows children 2 and 3.
		numPage += num;
		if (numPage > 1) {
			numPage = 0;
		}
		if (numPage < 0) {
			numPage = 1;
		}
		if (numPage == 0) {
			select_cate.transform.GetChild (0).gameObject.SetActive (true);
			select_cate.transform.GetChild (1).gameObject.SetActive (true);
			select_cate.transform.GetChild (2).gameObject.SetActive (false);
			select_cate.transform.GetChild (3).gameObject.SetActive (false);
		}
		if (numPage == 1) {
			select_cate.transform.GetChild (0).gameObject.SetActive (false);
			select_cate.transform.GetChild (1).gameObject.SetActive (false);
			select_cate.transform.GetChild (2).gameObject.SetActive (true);
			select_cate.transform.GetChild (3).gameObject.SetActive (true);
		}
	}

	public void selected_cate(int numIndex) {
		indexBook = numIndex;
		// numIndex must be valid for both cate_book and listA, which holds two entries.
		selectedBook = cate_book [numIndex];
		showSelectedBook();
	}

	public void showOption(bool val) {
		option.SetActive (val);
	}

	public void showSelectedBook() {
		selectedBook.SetActive (true);
		fadeTo (selectedBook.transform.FindChild ("khung_nen").gameObject, 1, 2);
		// Starting from currentText 0, a step of 1 reaches text 1, which makes showText1 open page
		// 1 through showPage.
		currentPage = 1;
		showText (1,2f);
		fadeTo (selectedBook.transform.FindChild ("NEXT").gameObject, 1, 2);
		fadeTo (selectedBook.transform.FindChild ("BACK").gameObject, 1, 2);
		fadeTo (selectedBook.transform.FindChild ("SKIP").gameObject, 1, 2);
	}

	public void showText(int num, float times) {
		StartCoroutine (showText1 (num, times));
	}

	IEnumerator showText1(int num, float times) {
		int[] listInt = listA [indexBook];
		currentText += num;
		// Clamps going back from text 1 so it stays at 1.
		currentText = currentText < 1 ? 1 : currentText;
		// A step past the last text, such as 21 in book 0, clamps to 20, swaps NEXT for START and
		// stops.
		if (currentText > listInt [listInt.Length - 1]) {
			currentText = listInt [listInt.Length - 1];
			selectedBook.transform.FindChild ("NEXT").gameObject.SetActive (false);
			selectedBook.transform.FindChild ("START").gameObject.SetActive (true);
			yield break;
		} else {
			selectedBook.transform.FindChild ("NEXT").gameObject.SetActive (true);
			selectedBook.transform.FindChild ("START").gameObject.SetActive (false);
			if (currentText==listInt[listInt.Length-1]) {
				selectedBook.transform.FindChild ("NEXT").gameObject.SetActive (false);
				selectedBook.transform.FindChild ("START").gameObject.SetActive (true);
			}
			if (currentText == 1) {
				showPage (times);
				yield return new WaitForSeconds (2);
			}
			// Turns back when stepping onto the previous page's last text. In book 0, going from
			// 12 to 11 matches listInt[0] = 11 on page 2, so the page becomes 1.
			if (currentPage - 2 >= 0 && currentText == listInt [currentPage - 2] && num < 0) {
				currentPage--;
				showPage (times);
				yield return new WaitForSeconds (2);
			}
			// Turns forward when passing the current page's last text. In book 0 on page 1, text
			// 12 equals 11 + 1, so the page becomes 2. The 2-second wait lets the page fade in
			// before the text appears.
			if (currentText == (listInt [currentPage - 1] + 1) && num > 0) {
				currentPage++;
				showPage (times);
				yield return new WaitForSeconds (2);
			}

			// Fades out the previous text when it sits on the current page. After a page turn the
			// lookup finds nothing, because showPage already hid the old page.
			Transform ob1 = selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("say_" + (currentText - num));
			if (ob1 != null) {
				fadeTo (ob1.gameObject, 0, times);
			}
			selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild("say_"+currentText).gameObject.SetActive (true);
			fadeTo (selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("say_" + currentText).gameObject, 1, times);

			#region sheep_1
			// On each page, child "2" appears from a set text onward and hides before it. On page
			// 3 of book 0 it always shows.
			if (indexBook == 0) {
				if (currentPage == 1) {
					if (currentText >= 8) {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
					} else {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (false);
					}
				}
				if (currentPage == 2) {
					if (currentText >= 15) {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
					} else {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (false);
					}
				}
				if (currentPage == 3) {
					selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
				}
			}
			#endregion
			#region no_entry
			if (indexBook == 1) {
				if (currentPage == 1) {
					if (currentText >= 4) {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
					} else {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (false);
					}
				}
				if (currentPage == 2) {
					if (currentText >= 11) {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
					} else {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (false);
					}
				}
				if (currentPage == 3) {
					if (currentText >= 19) {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (true);
					} else {
						selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild ("2").gameObject.SetActive (false);
					}
				}
			}
			#endregion
		}
	}

	public void showPage(float times) {
		StartCoroutine (showPage1 (times));
	}

	IEnumerator showPage1(float times) {
		// Fades out the neighbouring pages and all their children, because nochild is false. It
		// waits for that fade to finish before activating the current page.
		currentPage = currentPage < 1 ? 1 : currentPage;
		Transform ob1 = selectedBook.transform.FindChild ("Pr_" + (currentPage - 1));
		Transform ob2 = selectedBook.transform.FindChild ("Pr_" + (currentPage + 1));
		if (ob1 != null) {
			fadeTo (ob1.gameObject, 0, times,false);
		}
		if (ob2 != null) {
			fadeTo (ob2.gameObject, 0, times,false);
		}
		yield return new WaitForSeconds (times);
		if (ob1 != null) {
			ob1.gameObject.SetActive (false);
		}
		if (ob2 != null) {
			ob2.gameObject.SetActive (false);
		}
		selectedBook.transform.FindChild ("Pr_" + currentPage).gameObject.SetActive (true);
		selectedBook.transform.FindChild("Pr_"+currentPage).FindChild("1").gameObject.SetActive(true);
		fadeTo (selectedBook.transform.FindChild ("Pr_" + currentPage).gameObject, 1, times);
		fadeTo (selectedBook.transform.FindChild ("Pr_" + currentPage).FindChild("1").gameObject, 1, times);
		fadeTo (selectedBook.transform.FindChild("Pr_"+currentPage).FindChild ("2").gameObject, 1, times);
	}

	void fadeTo(GameObject ob, float val, float times, bool nochild=true) {
		StartCoroutine (fadeTo1 (ob, val, times,nochild));
	}

	IEnumerator fadeTo1(GameObject ob, float val, float times,bool nochild=true) {
		// With nochild false, starts a separate fade coroutine for every child, and each child
		// recurses in turn.
		if (!nochild) {
			foreach (Transform t in ob.transform) {
				fadeTo (t.gameObject,val, times,nochild);
			}
		}
		// Objects without a SpriteRenderer are skipped. Colour is reset to white with the new
		// alpha, which replaces any tint.
		if (ob != null && ob.GetComponent<SpriteRenderer> () != null) {
			// A val of 0 fades out by removing a thirtieth of the starting alpha each step over
			// times seconds, then deactivates the object. Any other val fades in from 0 by val/30
			// per step, capped at 1. For example, val 1 with times 2 adds about 0.033 every 0.067
			// s.
			if (val == 0) {
				float AAA = ob.GetComponent<SpriteRenderer> ().color.a;
				float ori = AAA;
				int maxLoop = 30;
				for (int i = 0; i < maxLoop; i++) {
					AAA -= ori / maxLoop;
					AAA = AAA < 0 ? 0 : AAA;
					ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, AAA);
					yield return new WaitForSeconds (times / maxLoop);
				}
				ob.SetActive (false);
			} else {
				ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				float AAA = 0;
				int maxLoop = 30;
				for (int i = 0; i < maxLoop; i++) {
					AAA += val / maxLoop;
					AAA = AAA > 1 ? 1 : AAA;
					ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, AAA);
					yield return new WaitForSeconds (times / maxLoop);
				}
			}
		}
	}
}
