/*
 * Keeps one loading overlay alive across scenes. The first instance survives scene changes and
 * later copies destroy themselves. loadingScene shows the children and loads a scene by build
 * index asynchronously. It then scales the bar each frame until the load is done and hides the
 * children again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class loadingScenes : MonoBehaviour
{
	AsyncOperation loading;
	int nextScene;
	public Transform loadingBar;
	public static loadingScenes instance;
	void Start ()
	{
		if (instance == null) {
			instance = this; 
		} else {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}

	void LateUpdate () {
		// Keeps the overlay on the camera, offset 10 units along z.
		transform.position = Camera.main.transform.position+new Vector3(0.35f,0,10f);
	}
	public static loadingScenes getIntance ()
	{
		return instance;
	}

	public void loadingScene (int num)
	{
		nextScene = num;
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
		StartCoroutine (loadingScene ());
	}

	IEnumerator loadingScene ()
	{
		loading = SceneManager.LoadSceneAsync (nextScene);
		while (!loading.isDone) {
			float progress = loading.progress;
			// Progress stops near 0.9 before isDone, so the bar's x scale reaches about 2.7.
			float val = progress * 3;
			loadingBar.localScale = new Vector3 (val, 1, 1);
			yield return null;
		}
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}
}
