/*
 * Handles clicks on the back buttons of a paged guide found under the scene object
 * "Guide_Classic", and restores the layout of the previous page. Every Back_ object can carry this
 * same component, since OnMouseDown branches on the clicked object's own name. Each branch looks
 * up objects by path under the BACK, NEXT, Pr_1, Pr_2 and Pr_3 children and fades them with
 * iTween. For the BACK, NEXT and Start objects, the target alpha and the BoxCollider2D enabled
 * flag are always set together. No field holds the current page, so which page is showing depends
 * only on which objects are visible and which colliders are on.
 */
using UnityEngine;

/// <summary>
/// The component needs a collider on its own GameObject, because Unity only sends OnMouseDown to
/// objects that have one. Start and Update have empty bodies, so clicks are the only entry point.
/// </summary>
public class back_clacssic : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
		    
	}
	
	// Update is called once per frame
	void Update ()
	{
		    
	}
	/// <summary>
	/// Each branch is a separate if, not an else-if, but the names differ, so at most one branch
	/// runs per click. A name matching no branch does nothing. Every lookup starts again from
	/// GameObject.Find("Guide_Classic"), which only finds active objects. FindChild only searches
	/// direct children. If any name in a path is missing or inactive, the next .transform or
	/// .gameObject access throws a NullReferenceException, and the fades after it in that branch
	/// never run.
	/// </summary>
	void OnMouseDown()
	{
				//-------------------------------------
				if( this.name == "Back_1" )
				{
						// Back_1 returns to the first page, which has no back button. Back_1 hides
						// itself here and no other BACK object is shown.
						GameObject Back1;
						Back1 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
						// A time of 0 makes the fade happen at once rather than as a visible
						// animation. Disabling the collider on the next line keeps the now
						// invisible button from still catching clicks.
						iTween.FadeTo(Back1.gameObject, 0, 0);
						Back1.GetComponent<BoxCollider2D>().enabled = false;
						GameObject Back2;
						// Next_2 belongs to page 2, so it is hidden and made unclickable before
						// Next_1 is brought back.
						Back2 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
						iTween.FadeTo(Back2.gameObject, 0, 0);
						Back2.GetComponent<BoxCollider2D>().enabled = false;
						GameObject Back3;
						Back3 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_1").gameObject;
						// Next_1 is shown and clickable again, so page 1 offers only a forward
						// button.
						iTween.FadeTo(Back3.gameObject, 1, 0);
						Back3.GetComponent<BoxCollider2D>().enabled = true;
						GameObject Back4;
						Back4 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_1").gameObject;
						// say_1 fades in while say_2 fades out, both over 1.5 seconds, so the two
						// texts cross-fade.
						iTween.FadeTo(Back4.gameObject, 1, 1.5f);
						GameObject Back5;
						Back5 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_2").gameObject;
						iTween.FadeTo(Back5.gameObject, 0, 1.5f);

				}
				//-------------------------------------PAGE 2
				if( this.name == "Back_2" )
				{
						// From Back_2 onward each branch N follows one pattern: show Back_(N-1),
						// hide Back_N, show Next_N, hide Next_(N+1), fade say_N in and say_(N+1)
						// out. Here N is 2, so Back_1, Back_2, Next_2, Next_3, say_2 and say_3 are
						// involved.
						GameObject BackPage1_1;
						BackPage1_1 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
						iTween.FadeTo(BackPage1_1.gameObject, 1, 0);
						// Back_1 is made clickable again so that the user can keep stepping back
						// from page 2 to page 1.
						BackPage1_1.GetComponent<BoxCollider2D>().enabled = true;

						GameObject BackPage2_1;
						BackPage2_1 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
						iTween.FadeTo(BackPage2_1.gameObject, 0, 0);
						// The clicked button hides itself, because page 2 uses Back_1 rather than
						// Back_2 as its back button.
						BackPage2_1.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_1;
						NextPage2_1 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
						// Next_3 is hidden before Next_2 is shown, so only the forward button that
						// belongs to page 2 stays active.
						iTween.FadeTo(NextPage2_1.gameObject, 0, 0);
						NextPage2_1.GetComponent<BoxCollider2D>().enabled = false;
						GameObject NextPage2_2;
						NextPage2_2 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
						iTween.FadeTo(NextPage2_2.gameObject, 1, 0);
						NextPage2_2.GetComponent<BoxCollider2D>().enabled = true;
						GameObject say2_1;
						say2_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_2").gameObject;
						// The text for page 2 fades in, and the text for page 3 fades out over the
						// same 1.5 seconds.
						iTween.FadeTo(say2_1.gameObject, 1, 1.5f);
						GameObject say2_2;
						say2_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_3").gameObject;
						iTween.FadeTo(say2_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 3
				if( this.name == "Back_3" )
				{
						// With N = 3, Back_2 becomes the active back button and Back_3, the one
						// just clicked, is switched off.
						GameObject BackPage1_2;
						BackPage1_2 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
						iTween.FadeTo(BackPage1_2.gameObject, 1, 0);
						BackPage1_2.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_2;
						BackPage2_2 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
						iTween.FadeTo(BackPage2_2.gameObject, 0, 0);
						BackPage2_2.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_3;
						NextPage2_3 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
						// Next_3 is restored as the forward button, and Next_4, from the page
						// being left, is switched off next.
						iTween.FadeTo(NextPage2_3.gameObject, 1, 0);
						NextPage2_3.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_4;
						NextPage2_4 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
						iTween.FadeTo(NextPage2_4.gameObject, 0, 0);
						NextPage2_4.GetComponent<BoxCollider2D>().enabled = false;
						GameObject say3_1;
						say3_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_3").gameObject;
						// say_3 replaces say_4, again as a 1.5 second cross-fade.
						iTween.FadeTo(say3_1.gameObject, 1, 1.5f);
						GameObject say3_2;
						say3_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_4").gameObject;
						iTween.FadeTo(say3_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 4
				if( this.name == "Back_4" )
				{
						// With N = 4, Back_3 and Next_4 become active, while Back_4 and Next_5 are
						// hidden and unclickable.
						GameObject BackPage1_3;
						BackPage1_3 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
						iTween.FadeTo(BackPage1_3.gameObject, 1, 0);
						BackPage1_3.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_3;
						BackPage2_3 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
						iTween.FadeTo(BackPage2_3.gameObject, 0, 0);
						BackPage2_3.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_5;
						NextPage2_5 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
						iTween.FadeTo(NextPage2_5.gameObject, 1, 0);
						NextPage2_5.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_6;
						NextPage2_6 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
						iTween.FadeTo(NextPage2_6.gameObject, 0, 0);
						NextPage2_6.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say4_1;
						// say_4 fades in and say_5 fades out, both still under Pr_1.
						say4_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_4").gameObject;
						iTween.FadeTo(say4_1.gameObject, 1, 1.5f);
						GameObject say4_2;
						say4_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_5").gameObject;
						iTween.FadeTo(say4_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 5
				if( this.name == "Back_5" )
				{
						// Worked case with N = 5: clicking Back_5 shows Back_4 and enables its
						// collider, hides Back_5, shows Next_5, hides Next_6, then fades say_5 in
						// and say_6 out over 1.5 seconds.
						GameObject BackPage1_4;
						BackPage1_4 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
						iTween.FadeTo(BackPage1_4.gameObject, 1, 0);
						BackPage1_4.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_4;
						BackPage2_4 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
						iTween.FadeTo(BackPage2_4.gameObject, 0, 0);
						BackPage2_4.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_7;
						NextPage2_7 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
						iTween.FadeTo(NextPage2_7.gameObject, 1, 0);
						NextPage2_7.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_8;
						NextPage2_8 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
						iTween.FadeTo(NextPage2_8.gameObject, 0, 0);
						NextPage2_8.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say5_1;
						say5_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_5").gameObject;
						iTween.FadeTo(say5_1.gameObject, 1, 1.5f);
						GameObject say5_2;
						say5_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_6").gameObject;
						iTween.FadeTo(say5_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 6
				if( this.name == "Back_6" )
				{
						// With N = 6, Back_5 and Next_6 are active afterwards. Besides the usual
						// text swap, this branch also fades out a third object under Pr_1.
						GameObject BackPage1_5;
						BackPage1_5 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
						iTween.FadeTo(BackPage1_5.gameObject, 1, 0);
						BackPage1_5.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_5;
						BackPage2_5 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
						iTween.FadeTo(BackPage2_5.gameObject, 0, 0);
						BackPage2_5.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_9;
						NextPage2_9 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
						iTween.FadeTo(NextPage2_9.gameObject, 1, 0);
						NextPage2_9.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_10;
						NextPage2_10 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
						iTween.FadeTo(NextPage2_10.gameObject, 0, 0);
						NextPage2_10.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say6_1;
						// say_6 fades in while say_7 fades out.
						say6_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_6").gameObject;
						iTween.FadeTo(say6_1.gameObject, 1, 1.5f);
						GameObject say6_2;
						say6_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_7").gameObject;
						iTween.FadeTo(say6_2.gameObject, 0, 1.5f);
						GameObject say6_3;
						// The Pr_1 child named "2" also fades to 0 over 1.5 seconds. The Back_9
						// branch fades it back to 1, so it stays hidden on pages 6 to 8.
						say6_3 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("2").gameObject;
						iTween.FadeTo(say6_3.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 7
				if( this.name == "Back_7" )
				{
						// With N = 7, Back_6 and Next_7 become the active buttons, and Back_7 and
						// Next_8 are turned off.
						GameObject BackPage1_6;
						BackPage1_6 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
						iTween.FadeTo(BackPage1_6.gameObject, 1, 0);
						BackPage1_6.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_6;
						BackPage2_6 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
						iTween.FadeTo(BackPage2_6.gameObject, 0, 0);
						BackPage2_6.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_11;
						NextPage2_11 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
						iTween.FadeTo(NextPage2_11.gameObject, 1, 0);
						NextPage2_11.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_12;
						NextPage2_12 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
						iTween.FadeTo(NextPage2_12.gameObject, 0, 0);
						NextPage2_12.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say7_1;
						// say_7 fades in and say_8 fades out over 1.5 seconds.
						say7_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_7").gameObject;
						iTween.FadeTo(say7_1.gameObject, 1, 1.5f);
						GameObject say7_2;
						say7_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_8").gameObject;
						iTween.FadeTo(say7_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 8
				if( this.name == "Back_8" )
				{
						// With N = 8, Back_7 and Next_8 are turned on, and Back_8 and Next_9 are
						// turned off.
						GameObject BackPage1_7;
						BackPage1_7 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
						iTween.FadeTo(BackPage1_7.gameObject, 1, 0);
						BackPage1_7.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_7;
						BackPage2_7 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
						iTween.FadeTo(BackPage2_7.gameObject, 0, 0);
						BackPage2_7.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_13;
						NextPage2_13 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
						iTween.FadeTo(NextPage2_13.gameObject, 1, 0);
						NextPage2_13.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_14;
						NextPage2_14 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
						iTween.FadeTo(NextPage2_14.gameObject, 0, 0);
						NextPage2_14.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say8_1;
						// say_8 fades in while say_9 fades out.
						say8_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_8").gameObject;
						iTween.FadeTo(say8_1.gameObject, 1, 1.5f);
						GameObject say8_2;
						say8_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_9").gameObject;
						iTween.FadeTo(say8_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 9
				if( this.name == "Back_9" )
				{
						// With N = 9, the buttons follow the usual pattern: Back_8 and Next_9 on,
						// Back_9 and Next_10 off. The text part instead leaves Pr_2 and returns to
						// Pr_1.
						GameObject BackPage1_8;
						BackPage1_8 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
						iTween.FadeTo(BackPage1_8.gameObject, 1, 0);
						BackPage1_8.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_8;
						BackPage2_8 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
						iTween.FadeTo(BackPage2_8.gameObject, 0, 0);
						BackPage2_8.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_15;
						NextPage2_15 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
						iTween.FadeTo(NextPage2_15.gameObject, 1, 0);
						NextPage2_15.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_16;
						NextPage2_16 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
						iTween.FadeTo(NextPage2_16.gameObject, 0, 0);
						NextPage2_16.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say_9;
						say_9 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("say_9").gameObject;
						// say_9 is faded in over 2 seconds, not 1.5, matching the 2 second fades
						// of the Pr_1 children below. No say_10 is faded out under Pr_1, because
						// say_10 lives under Pr_2.
						iTween.FadeTo(say_9.gameObject, 1, 2);

						GameObject say9_1;
						say9_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_10").gameObject;
						// Pr_2's say_10 fades out over 1.5 seconds, and Pr_2's child "1" fades out
						// over 1 second.
						iTween.FadeTo(say9_1.gameObject, 0, 1.5f);
						GameObject say9_2;
						say9_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("1").gameObject;
						iTween.FadeTo(say9_2.gameObject, 0, 1);

						GameObject pr_1_1;
						pr_1_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("1").gameObject;
						// The Pr_1 children "1" and "2" are brought back to full alpha. The Back_6
						// branch hid "2", so this restores it for page 9.
						iTween.FadeTo(pr_1_1.gameObject, 1, 2);
						GameObject pr_1_2;
						pr_1_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_1").transform.FindChild("2").gameObject;
						iTween.FadeTo(pr_1_2.gameObject, 1, 2);
				}
				//-------------------------------------PAGE 10
				if( this.name == "Back_10" )
				{
						// With N = 10, Back_9 and Next_10 are shown and Back_10 and Next_11 are
						// hidden. From here on the text objects are looked up under Pr_2.
						GameObject BackPage1_9;
						BackPage1_9 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
						iTween.FadeTo(BackPage1_9.gameObject, 1, 0);
						BackPage1_9.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_9;
						BackPage2_9 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
						iTween.FadeTo(BackPage2_9.gameObject, 0, 0);
						BackPage2_9.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_17;
						NextPage2_17 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
						iTween.FadeTo(NextPage2_17.gameObject, 1, 0);
						NextPage2_17.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_18;
						NextPage2_18 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
						iTween.FadeTo(NextPage2_18.gameObject, 0, 0);
						NextPage2_18.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say10_1;
						// say_10 under Pr_2 fades in and say_11 fades out over 1.5 seconds.
						say10_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_10").gameObject;
						iTween.FadeTo(say10_1.gameObject, 1, 1.5f);
						GameObject say10_2;
						say10_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_11").gameObject;
						iTween.FadeTo(say10_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 11
				if( this.name == "Back_11" )
				{
						// With N = 11, Back_10 and Next_11 become active, and Back_11 and Next_12
						// are disabled.
						GameObject BackPage1_10;
						BackPage1_10 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
						iTween.FadeTo(BackPage1_10.gameObject, 1, 0);
						BackPage1_10.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_10;
						BackPage2_10 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
						iTween.FadeTo(BackPage2_10.gameObject, 0, 0);
						BackPage2_10.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_19;
						NextPage2_19 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
						iTween.FadeTo(NextPage2_19.gameObject, 1, 0);
						NextPage2_19.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_20;
						NextPage2_20 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
						iTween.FadeTo(NextPage2_20.gameObject, 0, 0);
						NextPage2_20.GetComponent<BoxCollider2D>().enabled = false;

						GameObject sayPg11_1;
						sayPg11_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_11").gameObject;
						// say_11 fades in while say_12 fades out.
						iTween.FadeTo(sayPg11_1.gameObject, 1, 1.5f);
						GameObject sayPg11_2;
						sayPg11_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_12").gameObject;
						iTween.FadeTo(sayPg11_2.gameObject, 0, 1.5f);
						GameObject obj_1;
						// Pr_2's child "1" fades in and child "2" fades out, both over 1 second.
						// Back_13 later fades "2" back in, so "2" stays hidden on pages 11 and 12.
						obj_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("1").gameObject;
						iTween.FadeTo(obj_1.gameObject, 1, 1);
						GameObject obj_2;
						obj_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("2").gameObject;
						iTween.FadeTo(obj_2.gameObject, 0, 1);

				}
				//-------------------------------------PAGE 12
				if( this.name == "Back_12" )
				{
						// With N = 12, Back_11 and Next_12 are turned on, and Back_12 and Next_13
						// are turned off.
						GameObject BackPage1_11;
						BackPage1_11 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
						iTween.FadeTo(BackPage1_11.gameObject, 1, 0);
						BackPage1_11.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_11;
						BackPage2_11 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
						iTween.FadeTo(BackPage2_11.gameObject, 0, 0);
						BackPage2_11.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_21;
						NextPage2_21 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
						iTween.FadeTo(NextPage2_21.gameObject, 1, 0);
						NextPage2_21.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_22;
						NextPage2_22 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
						iTween.FadeTo(NextPage2_22.gameObject, 0, 0);
						NextPage2_22.GetComponent<BoxCollider2D>().enabled = false;

						GameObject sayPg12_1;
						sayPg12_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_12").gameObject;
						// say_12 fades in and say_13 fades out over 1.5 seconds.
						iTween.FadeTo(sayPg12_1.gameObject, 1, 1.5f);
						GameObject sayPg12_2;
						sayPg12_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_13").gameObject;
						iTween.FadeTo(sayPg12_2.gameObject, 0, 1.5f);
				}
				//-------------------------------------PAGE 13
				if( this.name == "Back_13" )
				{
						// With N = 13, Back_12 and Next_13 are shown, and Back_13 and Next_14 are
						// hidden. The text part leaves Pr_3 and returns to Pr_2.
						GameObject BackPage1_12;
						BackPage1_12 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
						iTween.FadeTo(BackPage1_12.gameObject, 1, 0);
						BackPage1_12.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_12;
						BackPage2_12 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
						iTween.FadeTo(BackPage2_12.gameObject, 0, 0);
						BackPage2_12.GetComponent<BoxCollider2D>().enabled = false;

						GameObject NextPage2_23;
						NextPage2_23 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
						iTween.FadeTo(NextPage2_23.gameObject, 1, 0);
						NextPage2_23.GetComponent<BoxCollider2D>().enabled = true;
						GameObject NextPage2_24;
						NextPage2_24 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
						iTween.FadeTo(NextPage2_24.gameObject, 0, 0);
						NextPage2_24.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say_13;
						say_13 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("say_13").gameObject;
						// say_13 and Pr_2's child "2" both fade in over 2 seconds.
						iTween.FadeTo(say_13.gameObject, 1, 2);
						GameObject s_13_1;
						s_13_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_2").transform.FindChild("2").gameObject;
						iTween.FadeTo(s_13_1.gameObject, 1, 2);

						GameObject say_13_1;
						// Pr_3's say_14 and "hinh" fade out over 1 second. No Pr_2 text is faded
						// out here, because the page being left used Pr_3.
						say_13_1 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_3").transform.FindChild("say_14").gameObject;
						iTween.FadeTo(say_13_1.gameObject, 0, 1);
						GameObject s_13_2;
						s_13_2 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_3").transform.FindChild("hinh").gameObject;
						iTween.FadeTo(s_13_2.gameObject, 0, 1);
				}
				//-------------------------------------PAGE 14
				if( this.name == "Back_14" )
				{
						// With N = 14, Back_13 and Next_14 are shown and Back_14 is hidden. Unlike
						// the other branches, no Next_15 is hidden here.
						GameObject BackPage1_13;
						BackPage1_13 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
						iTween.FadeTo(BackPage1_13.gameObject, 1, 0);
						BackPage1_13.GetComponent<BoxCollider2D>().enabled = true;
						
						GameObject BackPage2_13;
						BackPage2_13 = GameObject.Find("Guide_Classic").transform.FindChild("BACK").transform.FindChild("Back_14").gameObject;
						iTween.FadeTo(BackPage2_13.gameObject, 0, 0);
						BackPage2_13.GetComponent<BoxCollider2D>().enabled = false;
						
						GameObject NextPage2_25;
						NextPage2_25 = GameObject.Find("Guide_Classic").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
						// Next_14 is restored. The object hidden in its place on the page being
						// left is "Start", not another NEXT child.
						iTween.FadeTo(NextPage2_25.gameObject, 1, 0);
						NextPage2_25.GetComponent<BoxCollider2D>().enabled = true;

						GameObject Start;
						// "Start" sits directly under Guide_Classic rather than under NEXT. Its
						// alpha and collider are both turned off, so it can no longer be seen or
						// clicked on page 14.
						Start = GameObject.Find("Guide_Classic").transform.FindChild("Start").gameObject;
						iTween.FadeTo(Start.gameObject, 0, 0);
						Start.GetComponent<BoxCollider2D>().enabled = false;

						GameObject say_14;
						say_14 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_3").transform.FindChild("say_14").gameObject;
						// say_14 fades in and say_15 fades out, both under Pr_3 and over 1 second
						// rather than 1.5.
						iTween.FadeTo(say_14.gameObject, 1, 1);
						GameObject say_15;
						say_15 = GameObject.Find("Guide_Classic").transform.FindChild("Pr_3").transform.FindChild("say_15").gameObject;
						iTween.FadeTo(say_15.gameObject, 0, 1);
				}
	}
}
