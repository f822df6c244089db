/*
 * Builds the level-select screen for the pack held in the static packIndex. It activates that
 * pack's button group, marks unlocked levels from PlayerPrefs and wires their clicks to
 * buttonClicked, which stores the level in gameControll.this_level and loads a scene. Escape first
 * closes the option panel, then returns to the previous build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class selectMapControll : MonoBehaviour {

	public GameObject[] packs;
	public GameObject buttons;
	public Sprite newSp;	
	public Sprite oldSp;
	/// <summary>
	/// Static, so its value survives scene loads and selects which entry of packs is shown.
	/// </summary>
	public static int packIndex;
	public GameObject option;
	// Use this for initialization
	void Start () {
		if(SoundController.GetInstance()){
			SoundController.GetInstance().getSound();
		}
		buttons = packs[packIndex];
		setMap();

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(option.activeSelf)
			{
				showOption(false);
			}else{
				loadingScenes.getIntance().loadingScene(SceneManager.GetActiveScene().buildIndex-1);
			}
		}

	}

	private void setMap(){
		buttons.transform.parent.localPosition = new Vector3 (337.5f, -118f, 0f);
		buttons.SetActive(true);
		// Keys use 1-based pack numbers: packIndex 0 reads "level_open_pack1". A missing key reads
		// as 0.
		int lever_pack_open = PlayerPrefs.GetInt ("level_open_pack" + (packIndex + 1));
		int level_pack_new = PlayerPrefs.GetInt ("level_new_pack" + (packIndex + 1));
		if(level_pack_new == 0)
			level_pack_new = 1;
		Debug.Log(level_pack_new);
		Debug.Log(lever_pack_open);

		foreach(Transform childT in buttons.transform){
			// Each button child must be named by its level number, or int.Parse throws.
			int lev = int.Parse(childT.name);
			if(lev <= lever_pack_open)
			{
				childT.GetComponent<Image>().sprite = oldSp;
				childT.GetComponent<Button>().onClick.AddListener(() => buttonClicked(lev));
			}
			// With 3 open and 4 new, levels 1 to 3 get oldSp, 4 gets newSp, and the rest stay
			// unclickable. When new does not exceed open by exactly one, no level is marked new.
			if(lev == level_pack_new && level_pack_new == lever_pack_open + 1)
			{
				childT.GetComponent<Image>().sprite = newSp;
				childT.GetComponent<Button>().onClick.AddListener(() => buttonClicked(lev));
			}
		}
	}

	public void buttonClicked(int num){
		if(SoundController.GetInstance()){
			SoundController.GetInstance().playButtonSound();
		}
		// Levels above 1 load scene 3. Level 1 loads scene 4 for packs 0 and 1, and scene 3 for
		// any other pack.
		if(num > 1)
		{
			gameControll.this_level = num;
			loadingScenes.getIntance().loadingScene(3);
		}
		else if(packIndex == 0 || packIndex == 1)
		{
			gameControll.this_level = num;
			loadingScenes.getIntance().loadingScene(4);
		}
		else{
			gameControll.this_level = 1;
			loadingScenes.getIntance().loadingScene(3);
		}
	}

	public void showOption(bool val){
		option.SetActive(val);
	}
}
