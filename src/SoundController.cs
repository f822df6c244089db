/*
 * Keeps a single persistent audio manager that plays background music, effects and button clicks
 * and saves on/off flags in PlayerPrefs. Start applies the saved flags, getSound picks the scene's
 * track and re-runs Start, and effects are spread over the AudioSources on effect_sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class SoundController : MonoBehaviour {

	public   static SoundController instance; 
	public   bool  soundOff;
	public   bool  effectOff;
	public   AudioClip[] main_bg;
	public   GameObject main_sound;
	public   GameObject effect_sound; 
	public   GameObject button_sound;

	/// <summary>
	/// Indexed by build index, so only scenes 0–4 are covered; 1 selects level music, 0 the main
	/// track.
	/// </summary>
	private  int[] music_index_by_scene = new int[] { 0,0,0,1,0   }; 
	void Awake()
	{

		if (instance == null)
			instance = this;

		else
		{
			// A later copy, for example from reloading the first scene, destroys itself so the
			// first instance keeps playing.
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);

	}
	// Use this for initialization
	public void  Start()
	{
		int musicInt = PlayerPrefs.GetInt ("music");
		int soundInt = PlayerPrefs.GetInt ("sound");

		// A stored 1 means off; GetInt returns 0 for a missing key, so both start on.
		soundOff = musicInt == 0 ? false : true ;
		effectOff =  soundInt == 0 ? false : true;

		if (soundOff == false) {
			playMusic ();
		} else {
			turnOffMusic (soundOff);
		}
		if (effectOff == true) {
			turnOffEffect (effectOff);
		}

	} 

	public void  getSound()
	{
		
		int index = SceneManager.GetActiveScene().buildIndex;
		if ( music_index_by_scene[index] == 0  ) {
			//play main bg
			main_sound.GetComponent<AudioSource> ().clip = main_bg [0];
			Start ();
			 
			return;
		} else {
			//play level bg
			int rand = UnityEngine.Random.Range (1, main_bg.Length);
			// The level track is this_level mod 8 with 0 mapped to 8, so level 9 gives 1 and level
			// 16 gives 8; main_bg needs at least nine clips.
			rand = gameControll.this_level % 8; 
			if (rand == 0) {
				rand = 8;
			}
			// Start is re-run only when the track changes.
			if (main_sound.GetComponent<AudioSource>().clip != main_bg [rand]) {
				main_sound.GetComponent<AudioSource> ().clip = main_bg [rand];
				Start ();
			}

			return;

		}



	}
	public void playRandomBg(){

		if (instance.soundOff == false) {
			// The upper bound is exclusive, so indices run 1 to Length-1 and clip 0 is never
			// chosen.
			int rand = UnityEngine.Random.Range (1, instance.main_bg.Length);
			main_sound.GetComponent<AudioSource> ().clip = instance.main_bg [rand];
			playMusic ();
		}
	}

	public static SoundController GetInstance()
	{
		return instance;
	}
	public void playEffect(AudioClip clip){

		if(clip == null)
		{
			return ;
		}
	
		if(effectOff == false)
		{
			AudioSource[] contrl =  effect_sound.GetComponents<AudioSource> ();
			foreach (AudioSource conts in contrl) {
				// A source already holding the clip is reused and, if busy, the effect is dropped;
				// otherwise the first idle source takes the clip, but only when no source holds
				// it. If all are busy, nothing plays.
				if (conts.clip != clip) {
					if (conts.isPlaying == false && System.Array.Find (contrl, c => c.clip == clip) == null) {
						conts.clip = clip;
						conts.PlayOneShot (clip);
						return;
					}
				} else {
					if (conts.isPlaying == false) {
						conts.PlayOneShot (clip);
						return;
					}
					return;
				}
			}
			 
		}
		return;

	}

	public void playEffect(AudioClip clip , bool overr){

		if(clip == null)
		{
			return ;
		}

		if(effectOff == false)
		{
		 
				AudioSource[] contrl =  effect_sound.GetComponents<AudioSource> ();
				foreach (AudioSource conts in contrl) {
					// Uses the first source only, layering the clip over whatever it plays.
					conts.PlayOneShot (clip);
					return;
				}

		}

	}

	public void playMusic()
	{

		if (main_sound.GetComponent<AudioSource> ().clip == null) {
			// Falls back to the clip at the scene's build index when none is set.
			main_sound.GetComponent<AudioSource> ().clip =  main_bg [SceneManager.GetActiveScene().buildIndex ];
		}


		if(soundOff == false)
		{
			 
				if (main_sound.GetComponent<AudioSource> ().isPlaying == false) {
					main_sound.GetComponent<AudioSource> ().Play();
				}
		 
		}
		else
		{
		 
				if (main_sound.GetComponent<AudioSource> ().isPlaying == true) {
					main_sound.GetComponent<AudioSource> ().Pause();
				}
		 

		}
	}

	public void turnOffEffect(bool val)
	{
		int setval = !val ? 0 : 1;
		PlayerPrefs.SetInt("sound" ,  setval);
		effectOff =  val;
	 
	 
			AudioSource[] contrl =  effect_sound.GetComponents<AudioSource> ();
		foreach (AudioSource conts in contrl) {
			if (conts.clip != null) {
				if (conts.isPlaying == true) {
					// Only playing sources are paused and cleared; idle ones keep their clip.
					conts.Pause();
			 
					conts.clip = null;
				}
			}
		}
		return;
	}
	public  void  turnOffMusic(bool  val)
	{
		int  setval  =  !val ?  0 : 1;
		PlayerPrefs.SetInt("music" ,  setval);
		soundOff = val;
		 
		if(soundOff){
			if (main_sound.GetComponent<AudioSource> ().clip != null) {
				if (main_sound.GetComponent<AudioSource> ().isPlaying == true) {
					main_sound.GetComponent<AudioSource> ().Pause();
				}
			}
		}else{
			if (main_sound.GetComponent<AudioSource> ().clip != null) {
				if (main_sound.GetComponent<AudioSource> ().isPlaying == false) {
					main_sound.GetComponent<AudioSource> ().Play();
				}
			}
		}
	}

	public void changeMusicSoundSlow(float time1  , float time2){

		StartCoroutine(changeMusicSoundSlowByTime(time1 , time2) );
	}

	public IEnumerator changeMusicSoundSlowByTime(float time1  , float time2){

	  
		// Over time1 seconds the volume drops in ten steps of 0.1 while it is at least 0.25, so
		// from 1.0 it ends near 0.2; after time2 it climbs back the same way, capped at 1.
		for (int i = 0; i < 10; i++) {
			if (main_sound.GetComponent<AudioSource> ().volume >= 0.25f) {
				main_sound.GetComponent<AudioSource> ().volume -= 0.1f;
			}
			yield return new WaitForSeconds (time1 / 10);
		}
		yield return new WaitForSeconds (time2);
		for (int i = 0; i < 10; i++) {
			if (main_sound.GetComponent<AudioSource> ().volume < 1) {
				main_sound.GetComponent<AudioSource> ().volume += 0.1f;
			}
			if (main_sound.GetComponent<AudioSource> ().volume > 1) {
				main_sound.GetComponent<AudioSource> ().volume =  1.0f;
			}


			yield return new WaitForSeconds (time1 / 10);
		}
	}

	public  void playButtonSound(){
		if (effectOff == false) {
			// A click is ignored while the previous one still plays.
			if (button_sound.GetComponent<AudioSource> ().isPlaying == false) {

				button_sound.GetComponent<AudioSource> ().Play ();

			}
		}
	}
}
