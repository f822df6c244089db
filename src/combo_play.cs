/*
 * Plays the combo-mode intro and then steps through its guide pages. A click on Slec_combo sets
 * Combo, and Update then grows a sand effect and queues XOAY_1. From there a chain of Invoke calls
 * runs through XOAY_DEU, CAT_XOAY, MO, CHAY, LEN_1 and SAY_1, each queuing the next after a fixed
 * delay. Those steps drive shader-effect values, fade the Guide_Classic map out and the
 * Guide_Combo backdrop in, and finally show the first speech line and the Next_1 button.
 * OnMouseDown picks its branch from the clicked object's name, and every object it touches is
 * found by name and path in the scene hierarchy.
 */
using UnityEngine;

public class combo_play : MonoBehaviour {

	/// <summary>
	/// References cached in Start: the object this script sits on, its two child sprites that carry
	/// the twist and black-hole effects, and the three other map buttons whose colliders are
	/// switched off once combo is chosen.
	/// </summary>
	private GameObject Slec_combo,Slec_combo_cat,Slec_combo_cat_xoay,
	Slec_classic_1,Slec_Queen,Slec_Thief;
	/// <summary>
	/// Set only by the Slec_combo click and never cleared. Until it is set, Update does nothing.
	/// </summary>
	private bool Combo;
	/// <summary>
	/// Resolves the cached references and hides the whole guide. GameObject.Find skips inactive
	/// objects, so Slec_Map and Guide_Combo must be active when Start runs.
	/// </summary>
	void Start () {
		Slec_combo=gameObject;
		// FindChild searches only the direct children of this transform, so both effect sprites
		// must sit right under this object.
		Slec_combo_cat=transform.FindChild("Slec_combo_Cat").gameObject;
		Slec_combo_cat_xoay=transform.FindChild("Slec_combo_Cat_Xoay").gameObject;
		Slec_classic_1=GameObject.Find("Slec_Map").transform.FindChild("Slec_classic_1").gameObject;
		Slec_Queen=GameObject.Find("Slec_Map").transform.FindChild("Slec_Queen").gameObject;
		Slec_Thief=GameObject.Find("Slec_Map").transform.FindChild("Slec_Thief").gameObject;
		// Sets each child of Guide_Combo, and each of their own children, to alpha 0 with zero
		// duration. The guide therefore starts invisible, and later steps reveal pieces by fading
		// them back to 1. These two loops do not reach objects deeper than two levels.
		GameObject Guide_Combo=GameObject.Find("Guide_Combo");
		foreach(Transform BODY in Guide_Combo.transform)
		{
			iTween.FadeTo(BODY.gameObject,0f,0f);	
			foreach(Transform HEAD in BODY.transform)
			{
				iTween.FadeTo(HEAD.gameObject,0f,0f);	
			}
		}
	}


	void Update () {
	
		// Each frame adds deltaTime/2 to Sand, so it climbs from 0 to 1 in about 2 seconds. Every
		// frame in that window also queues another XOAY_1 call two seconds out. The later steps
		// therefore run once per queued call, and their small deltaTime/2 increments add up across
		// those calls, up to MO, which hands on to the tutorial once.
		if(Combo==true && (Slec_combo.GetComponent<_2dxFX_SandFX>().Sand<1))
		{
			// The check runs before the add, so the last step can leave Sand slightly above 1, by
			// at most that frame's deltaTime/2.
			Slec_combo.GetComponent<_2dxFX_SandFX>().Sand+=Time.deltaTime/2f; 
			Invoke ("XOAY_1",2f);
		}
	}
	/// <summary>
	/// Runs once for each frame in which Update grew Sand. It shows the cat sprite, turns on its
	/// twist effect and lowers the sand effect's alpha a little. At 60 frames per second Sand needs
	/// about 120 frames to reach 1, so about 120 calls each subtract roughly 1/120, and _Alpha
	/// drops by about 1 in total over two seconds.
	/// </summary>
	void XOAY_1()
	{
		Slec_combo_cat.SetActive(true);
		Slec_combo_cat.GetComponent<_2dxFX_Twist>().enabled=true;
		Slec_combo.GetComponent<_2dxFX_SandFX>()._Alpha-=Time.deltaTime/2f;
		// Each call queues its own XOAY_DEU 0.2 seconds later, so the twist grows in step with the
		// fading sand.
		Invoke("XOAY_DEU",0.2f);
	}
	/// <summary>
	/// Adds deltaTime/2 to the twist distortion on each queued call. Summed over all the calls,
	/// that comes to roughly the same amount of about 1 that Sand grew by.
	/// </summary>
	void XOAY_DEU()
	{

		Slec_combo_cat.GetComponent<_2dxFX_Twist>().Distortion+=Time.deltaTime/2f;
		// Queues one CAT_XOAY per call, two seconds out.
		Invoke ("CAT_XOAY",2f);
	}
	/// <summary>
	/// Hands over from the twisting cat to the second sprite. The twist sprite's alpha goes down
	/// while the black-hole effect on Slec_combo_Cat_Xoay is switched on. Over the repeated calls,
	/// the black hole's Distortion rises and its Speed falls, each by roughly 1 in total.
	/// </summary>
	void CAT_XOAY()
	{
		Slec_combo_cat_xoay.SetActive(true);
		Slec_combo_cat.GetComponent<_2dxFX_Twist>()._Alpha-=Time.deltaTime/2f;
		Slec_combo_cat_xoay.GetComponent<_2dxFX_BlackHole>().enabled=true;
		Slec_combo_cat_xoay.GetComponent<_2dxFX_BlackHole>().Distortion+=Time.deltaTime/2f;
		Slec_combo_cat_xoay.GetComponent<_2dxFX_BlackHole>().Speed-=Time.deltaTime/2f;
		// Each call queues an MO. MO itself makes sure CHAY is scheduled only once.
		Invoke ("MO",2f);
	}
	/// <summary>
	/// Widens the black hole by deltaTime/2 per call. Three seconds after the first call the screen
	/// moves on to the tutorial background, once: later calls queue no more CHAY while one waits.
	/// </summary>
	void MO()
	{
		Slec_combo_cat_xoay.GetComponent<_2dxFX_BlackHole>()._Hole+=Time.deltaTime/2f;
		// Without this check, each of the many MO calls would queue its own CHAY, and the scene
		// change plus the whole chain after it would run once per call.
		if(!IsInvoking("CHAY"))
			Invoke ("CHAY",3f);
	}
	/// <summary>
	/// The branch taken depends only on the name of the clicked object, so one script serves both
	/// the combo map button and each Next_N button. The names are distinct, so at most one branch
	/// runs per click.
	/// </summary>
	void OnMouseDown()
	{
		if(this.name=="Slec_combo")
		{
			// Hides the Guide_Classic arrows before the intro starts.
			ARRROWWW();
			GameObject BG=GameObject.Find("BG");
			BG.SetActive(false);
			// Starts the sand growth in Update, which drives the rest of the intro chain.
			Combo=true;
			Slec_combo.GetComponent<_2dxFX_SandFX>().enabled=true;
			// Turns off all four map colliders, this one included. That stops another click from
			// starting a second intro or picking a different map during the animation.
			Slec_Queen.GetComponent<BoxCollider2D>().enabled=false;
			Slec_Thief.GetComponent<BoxCollider2D>().enabled=false;
			Slec_combo.GetComponent<BoxCollider2D>().enabled=false;
			Slec_classic_1.GetComponent<BoxCollider2D>().enabled=false;
		}
		// CAC NUT NEXET
		if(this.name=="Next_1")
		{
			// Every Next branch follows the same pattern. The clicked button is faded to 0 at once
			// and its collider disabled. The next Next button is faded to 1 and made clickable,
			// and the Back buttons are swapped the same way. Visibility comes from the alpha fade
			// and clickability from the collider, so the two must change together, or an invisible
			// button could still take clicks.
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_1").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			// Next_1 has no earlier Back button to hide, so this branch only shows Back_1.
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back1=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
			iTween.FadeTo(Back1.gameObject,1f,0f);
			Back1.GetComponent<BoxCollider2D>().enabled=true;
			// Cross-fades the speech: say_1 fades out while say_2 fades in, both over 2 seconds.
			GameObject Pr_4_say_1=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_1").gameObject;
			iTween.FadeTo(Pr_4_say_1.gameObject,0f,2f);
			GameObject Pr_4_say_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr_4_say_2.gameObject,1f,2f);
		}
		if(this.name=="Next_2")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back1=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
			iTween.FadeTo(Back1.gameObject,0f,0f);
			Back1.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back2=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
			iTween.FadeTo(Back2.gameObject,1f,0f);
			Back2.GetComponent<BoxCollider2D>().enabled=true;
			// Adds the second Pr_4 element next to the first. Both stay visible until Next_4 fades
			// them out.
			GameObject Pr_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("2").gameObject;
			iTween.FadeTo(Pr_4.gameObject,1f,1f);
			GameObject Pr_4_say_1=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr_4_say_1.gameObject,0f,1f);
			GameObject Pr_4_say_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr_4_say_2.gameObject,1f,1f);
		}
		// Swaps say_3 for say_4. The new line fades in over 2 seconds while the old one fades out
		// over 1, so the two briefly overlap.
		if(this.name=="Next_3")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back2=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
			iTween.FadeTo(Back2.gameObject,0f,0f);
			Back2.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back3=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
			iTween.FadeTo(Back3.gameObject,1f,0f);
			Back3.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_4_say_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr_4_say_2.gameObject,0f,1f);
			GameObject Pr_4_say_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr_4_say_3.gameObject,1f,2f);
		}
		if(this.name=="Next_4")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back3=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
			iTween.FadeTo(Back3.gameObject,0f,0f);
			Back3.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back4=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
			iTween.FadeTo(Back4.gameObject,1f,0f);
			Back4.GetComponent<BoxCollider2D>().enabled=true;
			// Closes the Pr_4 page: its elements 1 and 2 and say_4 fade out over 1 second.
			// Meanwhile Pr_5's first element fades in over 2 seconds and its first speech over 4,
			// so the new speech settles after the old page is gone.
			GameObject Pr_4_say_1=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("1").gameObject;
			iTween.FadeTo(Pr_4_say_1.gameObject,0f,1f);
			GameObject Pr_4_say_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("2").gameObject;
			iTween.FadeTo(Pr_4_say_2.gameObject,0f,1f);
			GameObject Pr_5_say=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("1").gameObject;
			iTween.FadeTo(Pr_5_say.gameObject,1f,2f);
			GameObject Pr_4_say_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr_4_say_3.gameObject,0f,1f);
			GameObject Pr_5_say_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_1").gameObject;
			iTween.FadeTo(Pr_5_say_3.gameObject,1f,4f);
		}
		// Next_5 to Next_8 stay within Pr_5 and replace say_1 through say_5 one line per click.
		if(this.name=="Next_5")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back4=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
			iTween.FadeTo(Back4.gameObject,0f,0f);
			Back4.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back5=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
			iTween.FadeTo(Back5.gameObject,1f,0f);
			Back5.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_5_say_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_1").gameObject;
			iTween.FadeTo(Pr_5_say_3.gameObject,0f,1f);
			GameObject Pr_5_say_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr_5_say_4.gameObject,1f,2f);
		}
		if(this.name=="Next_6")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back5=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
			iTween.FadeTo(Back5.gameObject,0f,0f);
			Back5.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back6=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
			iTween.FadeTo(Back6.gameObject,1f,0f);
			Back6.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_5_say_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr_5_say_4.gameObject,0f,1f);
			GameObject Pr_5=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr_5.gameObject,1f,2f);
		}
		if(this.name=="Next_7")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			// Here Back5 holds Back_6 and Back6 holds Back_7; these are the buttons this step
			// actually swaps.
			GameObject Back5=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
			iTween.FadeTo(Back5.gameObject,0f,0f);
			Back5.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back6=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
			iTween.FadeTo(Back6.gameObject,1f,0f);
			Back6.GetComponent<BoxCollider2D>().enabled=true;
			// Shows Pr_5's second element, which stays up until Next_9 fades it out.
			GameObject Pr_5_say_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("2").gameObject;
			iTween.FadeTo(Pr_5_say_4.gameObject,1f,2f);
			GameObject Pr_5=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr_5.gameObject,0f,1f);
			GameObject Pr_5_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr_5_3.gameObject,1f,2f);
		}
		if(this.name=="Next_8")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back6=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
			iTween.FadeTo(Back6.gameObject,0f,0f);
			Back6.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back7=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
			iTween.FadeTo(Back7.gameObject,1f,0f);
			Back7.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_5_say_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr_5_say_4.gameObject,0f,1f);
			GameObject Pr_5=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_5").gameObject;
			iTween.FadeTo(Pr_5.gameObject,1f,2f);
		}
		// Moves from the Pr_5 page to Pr_6. Pr_5's say_5 and its elements 1 and 2 fade out over 1
		// second, while Pr_6's first element and first speech fade in over 2.
		if(this.name=="Next_9")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back7=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
			iTween.FadeTo(Back7.gameObject,0f,0f);
			Back7.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back8=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
			iTween.FadeTo(Back8.gameObject,1f,0f);
			Back8.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_5=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_5").gameObject;
			iTween.FadeTo(Pr_5.gameObject,0f,1f);
			GameObject Pr_5_1=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("1").gameObject;
			iTween.FadeTo(Pr_5_1.gameObject,0f,1f);
			GameObject Pr_5_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("2").gameObject;
			iTween.FadeTo(Pr_5_2.gameObject,0f,1f);
			GameObject Pr_6_1=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("1").gameObject;
			iTween.FadeTo(Pr_6_1.gameObject,1f,2f);
			GameObject Pr_6=GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_5").gameObject;
			iTween.FadeTo(Pr_6.gameObject,0f,1f);
			GameObject Pr_6_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_1").gameObject;
			iTween.FadeTo(Pr_6_2.gameObject,1f,2f);
		}
		// Next_10 to Next_15 step Pr_6's speech from say_1 through say_7, one line per click.
		if(this.name=="Next_10")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back8=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
			iTween.FadeTo(Back8.gameObject,0f,0f);
			Back8.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back9=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
			iTween.FadeTo(Back9.gameObject,1f,0f);
			Back9.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr_6_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_1").gameObject;
			iTween.FadeTo(Pr_6_2.gameObject,0f,1f);
			GameObject Pr_6=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr_6.gameObject,1f,2f);
		}
		if(this.name=="Next_11")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back9=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
			iTween.FadeTo(Back9.gameObject,0f,0f);
			Back9.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back10=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
			iTween.FadeTo(Back10.gameObject,1f,0f);
			Back10.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr6=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_2").gameObject;
			iTween.FadeTo(Pr6.gameObject,0f,1f);
			GameObject Pr6_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr6_2.gameObject,1f,2f);
		}
		if(this.name=="Next_12")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back10=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
			iTween.FadeTo(Back10.gameObject,0f,0f);
			Back10.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back11=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
			iTween.FadeTo(Back11.gameObject,1f,0f);
			Back11.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr6_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_3").gameObject;
			iTween.FadeTo(Pr6_2.gameObject,0f,1f);
			GameObject Pr6=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr6.gameObject,1f,2f);
		}
		if(this.name=="Next_13")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back11=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
			iTween.FadeTo(Back11.gameObject,0f,0f);
			Back11.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back12=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
			iTween.FadeTo(Back12.gameObject,1f,0f);
			Back12.GetComponent<BoxCollider2D>().enabled=true;
			// Pr_6's second element fades in over 1 second, ahead of the new speech line.
			GameObject Pr6=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("2").gameObject;
			iTween.FadeTo(Pr6.gameObject,1f,1f);
			GameObject Pr6_2=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_4").gameObject;
			iTween.FadeTo(Pr6_2.gameObject,0f,1f);
			GameObject Pr6_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_5").gameObject;
			iTween.FadeTo(Pr6_3.gameObject,1f,2f);
		}
		if(this.name=="Next_14")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_15").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back12=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
			iTween.FadeTo(Back12.gameObject,0f,0f);
			Back12.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back13=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_14").gameObject;
			iTween.FadeTo(Back13.gameObject,1f,0f);
			Back13.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr6_3=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_5").gameObject;
			iTween.FadeTo(Pr6_3.gameObject,0f,1f);
			GameObject Pr6_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_6").gameObject;
			iTween.FadeTo(Pr6_4.gameObject,1f,2f);
		}
		// The last branch in this method. It reveals Next_16 and Back_15 and swaps say_6 for
		// say_7.
		if(this.name=="Next_15")
		{
			GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_15").gameObject;
			iTween.FadeTo(NEXT.gameObject,0f,0f);
			NEXT.GetComponent<BoxCollider2D>().enabled=false;
			GameObject NEXT2=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_16").gameObject;
			iTween.FadeTo(NEXT2.gameObject,1f,0f);
			NEXT2.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Back13=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_14").gameObject;
			iTween.FadeTo(Back13.gameObject,0f,0f);
			Back13.GetComponent<BoxCollider2D>().enabled=false;
			GameObject Back14=GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_15").gameObject;
			iTween.FadeTo(Back14.gameObject,1f,0f);
			Back14.GetComponent<BoxCollider2D>().enabled=true;
			GameObject Pr6_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_6").gameObject;
			iTween.FadeTo(Pr6_4.gameObject,0f,1f);
			GameObject Pr6_5=GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_7").gameObject;
			iTween.FadeTo(Pr6_5.gameObject,1f,2f);

		}
	}
	/// <summary>
	/// The scene change, run once because of the guard in MO. The Guide_Classic map fades out over
	/// 2 seconds while khung_nen and NEN fade in over 3. LEN_1 is queued for the moment those fades
	/// end.
	/// </summary>
	void CHAY()
	{
		GameObject Slec_Map=GameObject.Find ("Guide_Classic").transform.FindChild("Slec_Map").gameObject;
		iTween.FadeTo(Slec_Map.gameObject,0f,2f);
		// khung_nen and NEN were set to alpha 0 by Start's loop, so fading them to 1 is what first
		// makes the backdrop visible.
		GameObject khung_nen=GameObject.Find ("Guide_Combo").transform.FindChild("khung_nen").gameObject;
		iTween.FadeTo(khung_nen.gameObject,1f,3f);
		GameObject NEN=GameObject.Find ("Guide_Combo").transform.FindChild("NEN").gameObject;
		iTween.FadeTo(NEN.gameObject,1f,3f);
		Invoke("LEN_1",3f);
	}
	/// <summary>
	/// Deactivates the classic map's children only now, one second after their 2-second fade-out
	/// ended, so removing them causes no visible change. It then fades in the first Pr_4 element
	/// and queues SAY_1 to follow that 2-second fade.
	/// </summary>
	void LEN_1()
	{
		TAT_HET();
		// Pr_4 is the first guide page: element 1 plus speech lines say_1 to say_4, which Next_1
		// to Next_3 advance.
		GameObject Pr_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("1").gameObject;
		iTween.FadeTo(Pr_4.gameObject,1f,2f);
		Invoke ("SAY_1",2f);
	}
	/// <summary>
	/// Shows the first speech line and the Next_1 button, which is the entry into OnMouseDown's
	/// Next chain. Counting from the click: XOAY_1 first runs at about 2 s, MO at about 6.2 s, CHAY
	/// at about 9.2 s, LEN_1 at about 12.2 s and this method at about 14.2 s.
	/// </summary>
	void SAY_1()
	{
		GameObject Pr_4=GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_1").gameObject;
		iTween.FadeTo(Pr_4.gameObject,1f,2f);
		GameObject NEXT=GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_1").gameObject;
		iTween.FadeTo(NEXT.gameObject,1f,0f);
		// The button appears and becomes clickable at once, while the speech line is still fading
		// in.
		NEXT.GetComponent<BoxCollider2D>().enabled=true;
	}

	/// <summary>
	/// Deactivates every direct child of Guide_Classic's Slec_Map and leaves Slec_Map itself
	/// active.
	/// </summary>
	void TAT_HET()
	{
		Transform A=GameObject.Find ("Guide_Classic").transform.FindChild("Slec_Map").transform;
		foreach(Transform H in A)
		{
			H.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Deactivates every direct child of Guide_Classic's Arrow object. It is called from the
	/// Slec_combo click before the intro starts.
	/// </summary>
	void ARRROWWW()
	{
		Transform B=GameObject.Find ("Guide_Classic").transform.FindChild("Arrow").transform;
		foreach(Transform T in B)
		{
			T.gameObject.SetActive(false);
		}
	}
}
