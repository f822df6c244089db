using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A message the scene gives this object (text), typed letter by letter into a Text on it, kept up
/// a moment, then cleared. While it shows, show is true (play ignores taps meanwhile).
/// </summary>
public class stringWriter : MonoBehaviour {
	public string text;
	public static bool show;
	private Text label;
	private IEnumerator typing;
	private float letterTime = 0.05f;
	private float stayTime = 2f;

	void Awake () {
		label = gameObject.AddComponent<Text> ();
		label.text = "";
		// A new scene starts with no message up (one cut off by a scene change never cleared it).
		show = false;
	}

	/// <summary>
	/// A second call while typing starts the message over.
	/// </summary>
	public void showText () {
		if (typing != null) {
			StopCoroutine (typing);
		}
		typing = typeText ();
		StartCoroutine (typing);
	}

	IEnumerator typeText () {
		show = true;
		label.text = "";
		for (int i = 0; i < text.Length; i++) {
			label.text += text [i];
			yield return new WaitForSeconds (letterTime);
		}
		yield return new WaitForSeconds (stayTime);
		label.text = "";
		typing = null;
		show = false;
	}
}
