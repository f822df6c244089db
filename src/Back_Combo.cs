/*
 * Steps a numbered guide backwards when one of its Back_N buttons is clicked. One handler reads
 * the clicked object's name and, for step N, shows Next_N and Back_(N-1), hides Next_(N+1) and
 * Back_N, and toggles their BoxCollider2D to match. It then cross-fades caption or picture
 * children under Pr_4, Pr_5 or Pr_6 so that step N-1's content returns. Every object is looked up
 * by name from the scene object Guide_Combo on each click, so that hierarchy (Guide_Combo with
 * NEXT, BACK, Pr_4, Pr_5 and Pr_6 children) must be present. All opacity changes go through
 * iTween.FadeTo.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// One instance sits on each back button, and all share this code; only the branch whose name
/// matches the host GameObject runs. The BACK children toggled here use the same Back_N names that
/// the branches test, so a button's own click can turn itself off.
/// </summary>
public class Back_Combo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this when the pointer is pressed over the host's collider. The checks are
    /// separate ifs rather than else-if, but the names are distinct, so at most one branch runs; a
    /// name outside Back_1 to Back_15 does nothing. GameObject.Find only sees active objects, and
    /// FindChild only searches direct children. If any lookup returns null, the next member access
    /// throws, the rest of that branch is skipped, and the guide is left partly updated.
    /// </summary>
    void OnMouseDown()
    {

        // Back_1 goes from step 2 to step 1. There is no Back_0 to restore, so this branch touches
        // one fewer back button than the others.
        if (name == "Back_1")
        {
            GameObject NEXT1 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_1").gameObject;
            // A FadeTo time of 0 jumps straight to the target alpha. Alpha 1 here and alpha 0
            // below therefore act as an instant show and hide.
            iTween.FadeTo(NEXT1.gameObject, 1, 0f);
            // The collider is enabled together with the fade-in, so the button both reappears and
            // accepts clicks again.
            NEXT1.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT2 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
            iTween.FadeTo(NEXT2.gameObject, 0f, 0f);
            // An object faded to alpha 0 still keeps its collider, so without disabling it the
            // invisible Next_2 would still receive clicks.
            NEXT2.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK1 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
            iTween.FadeTo(BACK1.gameObject, 0f, 0f);
            // Back_1 hides and disables itself, because step 1 has no earlier step. It stays
            // unclickable until another branch, such as Back_2, re-enables it.
            BACK1.GetComponent<BoxCollider2D>().enabled = false;

            GameObject img1 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_1").gameObject;
            // The captions cross-fade: say_1 rises over 2 seconds while say_2 falls over 1. For
            // example, after 1 second say_2 is at 0 and say_1 is halfway, reaching full opacity at
            // 2 seconds.
            iTween.FadeTo(img1.gameObject, 1f, 2);
            GameObject img2 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img2.gameObject, 0f, 1);
        }

        // From step 3 back to step 2. The pattern is the same as Back_1's, but Back_1 is now
        // restored, since step 2 has an earlier step to return to.
        if (name == "Back_2")
        {
            GameObject NEXT2 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_2").gameObject;
            iTween.FadeTo(NEXT2.gameObject, 1, 0f);
            NEXT2.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT3 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
            iTween.FadeTo(NEXT3.gameObject, 0f, 0f);
            NEXT3.GetComponent<BoxCollider2D>().enabled = false;

            // This reverses exactly what the Back_1 branch does to Back_1, keeping the two
            // branches symmetric.
            GameObject BACK1 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_1").gameObject;
            iTween.FadeTo(BACK1.gameObject, 1, 0f);
            BACK1.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK2 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
            iTween.FadeTo(BACK2.gameObject, 0f, 0f);
            BACK2.GetComponent<BoxCollider2D>().enabled = false;

            // This step also swaps the Pr_4 pictures named 1 and 2: picture 1 fades in over 2
            // seconds and picture 2 fades out over 1.
            GameObject img1 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("1").gameObject;
            iTween.FadeTo(img1.gameObject, 1f, 2);
            GameObject img2 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("2").gameObject;
            iTween.FadeTo(img2.gameObject, 0f, 1);
            // The caption pair follows the same timing as the pictures, so all four fades start on
            // the same click.
            GameObject img3 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img3.gameObject, 1f, 2);
            GameObject img4 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_3").gameObject;
            iTween.FadeTo(img4.gameObject, 0f, 1);
        }

        // Worked example for N = 3: Next_3 and Back_2 become visible and clickable, Next_4 and
        // Back_3 become hidden and unclickable, and caption say_3 replaces say_4.
        if (name == "Back_3")
        {
            GameObject NEXT3 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_3").gameObject;
            iTween.FadeTo(NEXT3.gameObject, 1, 0f);
            NEXT3.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT4 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
            iTween.FadeTo(NEXT4.gameObject, 0f, 0f);
            NEXT4.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK2 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_2").gameObject;
            iTween.FadeTo(BACK2.gameObject, 1, 0f);
            BACK2.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK3 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
            iTween.FadeTo(BACK3.gameObject, 0f, 0f);
            BACK3.GetComponent<BoxCollider2D>().enabled = false;

            // Only the captions change here. No Pr_4 picture is faded, so the pictures keep
            // whatever alpha they already have.
            GameObject img3 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_3").gameObject;
            iTween.FadeTo(img3.gameObject, 1f, 2);
            GameObject img4 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img4.gameObject, 0f, 1);
        }

        // From step 5 back to step 4, where the content moves from the Pr_5 group back into Pr_4.
        if (name == "Back_4")
        {
            GameObject NEXT4 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_4").gameObject;
            iTween.FadeTo(NEXT4.gameObject, 1, 0f);
            NEXT4.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT5 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
            iTween.FadeTo(NEXT5.gameObject, 0f, 0f);
            NEXT5.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK3 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_3").gameObject;
            iTween.FadeTo(BACK3.gameObject, 1, 0f);
            BACK3.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK4 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
            iTween.FadeTo(BACK4.gameObject, 0f, 0f);
            BACK4.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_4 picture 2 fades in while Pr_5 picture 1 fades out. The two pictures come from
            // different parent groups, which is how this step crosses between Pr_5 and Pr_4.
            GameObject img2 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("2").gameObject;
            iTween.FadeTo(img2.gameObject, 1f, 2);
            GameObject img3 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("1").gameObject;
            iTween.FadeTo(img3.gameObject, 0f, 1);
            // The captions cross the same boundary: Pr_4 say_4 returns over 2 seconds and Pr_5
            // say_1 disappears over 1.
            GameObject img4 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_4").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img4.gameObject, 1f, 2);
            GameObject img5 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_1").gameObject;
            iTween.FadeTo(img5.gameObject, 0f, 1);
        }

        // From step 6 back to step 5. All content stays inside Pr_5, so only its captions change.
        if (name == "Back_5")
        {
            GameObject NEXT5 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_5").gameObject;
            iTween.FadeTo(NEXT5.gameObject, 1, 0f);
            NEXT5.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT6 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
            iTween.FadeTo(NEXT6.gameObject, 0f, 0f);
            NEXT6.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK4 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_4").gameObject;
            iTween.FadeTo(BACK4.gameObject, 1, 0f);
            BACK4.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK5 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
            iTween.FadeTo(BACK5.gameObject, 0f, 0f);
            BACK5.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_5 say_1 fades in over 2 seconds and say_2 fades out over 1.
            GameObject img5 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_1").gameObject;
            iTween.FadeTo(img5.gameObject, 1f, 2);
            GameObject img6 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img6.gameObject, 0f, 1);
        }

        // From step 7 back to step 6, with Back_5 and Next_6 made active again.
        if (name == "Back_6")
        {
            GameObject NEXT6 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_6").gameObject;
            iTween.FadeTo(NEXT6.gameObject, 1, 0f);
            NEXT6.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT7 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
            iTween.FadeTo(NEXT7.gameObject, 0f, 0f);
            NEXT7.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK5 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_5").gameObject;
            iTween.FadeTo(BACK5.gameObject, 1, 0f);
            BACK5.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK6 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
            iTween.FadeTo(BACK6.gameObject, 0f, 0f);
            BACK6.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_5 say_2 returns and say_3 leaves. The 2-second fade-in and 1-second fade-out
            // match the other caption swaps.
            GameObject img6 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img6.gameObject, 1f, 2);
            GameObject img7 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_3").gameObject;
            iTween.FadeTo(img7.gameObject, 0f, 1);
        }

        // From step 8 back to step 7. This step changes both pictures and captions inside Pr_5.
        if (name == "Back_7")
        {
            GameObject NEXT7 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_7").gameObject;
            iTween.FadeTo(NEXT7.gameObject, 1, 0f);
            NEXT7.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT8 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
            iTween.FadeTo(NEXT8.gameObject, 0f, 0f);
            NEXT8.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK6 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_6").gameObject;
            iTween.FadeTo(BACK6.gameObject, 1, 0f);
            BACK6.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK7 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
            iTween.FadeTo(BACK7.gameObject, 0f, 0f);
            BACK7.GetComponent<BoxCollider2D>().enabled = false;

            // Within Pr_5, picture 2 fades out over 1 second and picture 1 fades in over 2. This
            // is the same direction of swap as the Pr_4 pictures in the Back_2 branch.
            GameObject img7 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("2").gameObject;
            iTween.FadeTo(img7.gameObject, 0f, 1);
            GameObject img8 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("1").gameObject;
            iTween.FadeTo(img8.gameObject, 1f, 2);
            // Caption say_3 comes back while say_4 leaves, alongside the picture swap above.
            GameObject img9 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_3").gameObject;
            iTween.FadeTo(img9.gameObject, 1f, 2);
            GameObject img10 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img10.gameObject, 0f, 1);


        }

        // From step 9 back to step 8, with Back_7 and Next_8 restored.
        if (name == "Back_8")
        {
            GameObject NEXT8 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_8").gameObject;
            iTween.FadeTo(NEXT8.gameObject, 1, 0f);
            NEXT8.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT9 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
            iTween.FadeTo(NEXT9.gameObject, 0f, 0f);
            NEXT9.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK7 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_7").gameObject;
            iTween.FadeTo(BACK7.gameObject, 1, 0f);
            BACK7.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK8 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
            iTween.FadeTo(BACK8.gameObject, 0f, 0f);
            BACK8.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_5 say_4 fades in over 2 seconds and say_5 fades out over 1.
            GameObject img10 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img10.gameObject, 1f, 2);
            GameObject img11 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_5").gameObject;
            iTween.FadeTo(img11.gameObject, 0f, 1);
        }

        // From step 10 back to step 9. The content moves from the Pr_6 group back into Pr_5,
        // mirroring the Back_4 crossing.
        if (name == "Back_9")
        {
            GameObject NEXT9 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_9").gameObject;
            iTween.FadeTo(NEXT9.gameObject, 1, 0f);
            NEXT9.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT10 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
            iTween.FadeTo(NEXT10.gameObject, 0f, 0f);
            NEXT10.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK8 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_8").gameObject;
            iTween.FadeTo(BACK8.gameObject, 1, 0f);
            BACK8.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK9 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
            iTween.FadeTo(BACK9.gameObject, 0f, 0f);
            BACK9.GetComponent<BoxCollider2D>().enabled = false;


            // Pr_5 picture 2 fades in while Pr_6 picture 1 fades out, returning the view to Pr_5's
            // last picture.
            GameObject img11 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("2").gameObject;
            iTween.FadeTo(img11.gameObject, 1f, 2);
            GameObject img12 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("1").gameObject;
            iTween.FadeTo(img12.gameObject, 0f, 1);
            // The captions cross the same way: Pr_5 say_5 returns and Pr_6 say_1 is removed.
            GameObject img13 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_5").transform.FindChild("say_5").gameObject;
            iTween.FadeTo(img13.gameObject, 1f, 2);
            GameObject img14 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_1").gameObject;
            iTween.FadeTo(img14.gameObject, 0f, 1);
        }

        // From step 11 back to step 10. Everything here stays within Pr_6.
        if (name == "Back_10")
        {
            GameObject NEXT10 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_10").gameObject;
            iTween.FadeTo(NEXT10.gameObject, 1, 0f);
            NEXT10.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT11 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
            iTween.FadeTo(NEXT11.gameObject, 0f, 0f);
            NEXT11.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK9 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_9").gameObject;
            iTween.FadeTo(BACK9.gameObject, 1, 0f);
            BACK9.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK10 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
            iTween.FadeTo(BACK10.gameObject, 0f, 0f);
            BACK10.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_6 say_1 fades in over 2 seconds and say_2 fades out over 1.
            GameObject img14 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_1").gameObject;
            iTween.FadeTo(img14.gameObject, 1f, 2);
            GameObject img15 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img15.gameObject, 0f, 1);

        }

        // From step 12 back to step 11, with Back_10 and Next_11 made clickable again.
        if (name == "Back_11")
        {
            GameObject NEXT11 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_11").gameObject;
            iTween.FadeTo(NEXT11.gameObject, 1, 0f);
            NEXT11.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT12 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
            iTween.FadeTo(NEXT12.gameObject, 0f, 0f);
            NEXT12.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK10 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_10").gameObject;
            iTween.FadeTo(BACK10.gameObject, 1, 0f);
            BACK10.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK11 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
            iTween.FadeTo(BACK11.gameObject, 0f, 0f);
            BACK11.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_6 say_2 returns and say_3 fades away.
            GameObject img15 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_2").gameObject;
            iTween.FadeTo(img15.gameObject, 1f, 2);
            GameObject img16 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_3").gameObject;
            iTween.FadeTo(img16.gameObject, 0f, 1);

        }

        // From step 13 back to step 12, with Back_11 and Next_12 restored.
        if (name == "Back_12")
        {
            GameObject NEXT12 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_12").gameObject;
            iTween.FadeTo(NEXT12.gameObject, 1, 0f);
            NEXT12.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT13 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
            iTween.FadeTo(NEXT13.gameObject, 0f, 0f);
            NEXT13.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK11 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_11").gameObject;
            iTween.FadeTo(BACK11.gameObject, 1, 0f);
            BACK11.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK12 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
            iTween.FadeTo(BACK12.gameObject, 0f, 0f);
            BACK12.GetComponent<BoxCollider2D>().enabled = false;

            GameObject img16 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_3").gameObject;
            // Here say_3 fades in over 1 second, the same length as say_4's fade-out. Both fades
            // therefore start and finish together, instead of the fade-in running twice as long.
            iTween.FadeTo(img16.gameObject, 1f, 1);
            GameObject img17 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img17.gameObject, 0f, 1);

        }

        // From step 14 back to step 13, with Back_12 and Next_13 restored.
        if (name == "Back_13")
        {
            GameObject NEXT13 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_13").gameObject;
            iTween.FadeTo(NEXT13.gameObject, 1, 0f);
            NEXT13.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT14 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
            iTween.FadeTo(NEXT14.gameObject, 0f, 0f);
            NEXT14.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK12 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_12").gameObject;
            iTween.FadeTo(BACK12.gameObject, 1, 0f);
            BACK12.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK13 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
            iTween.FadeTo(BACK13.gameObject, 0f, 0f);
            BACK13.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_6 picture 2 fades out over 1 second. No Pr_6 picture is faded in by this branch,
            // so picture 1 keeps its current alpha.
            GameObject img18 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("2").gameObject;
            iTween.FadeTo(img18.gameObject, 0f, 1);
            // The caption swap is the usual one: say_4 in over 2 seconds, say_5 out over 1.
            GameObject img19 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_4").gameObject;
            iTween.FadeTo(img19.gameObject, 1f, 2);
            GameObject img20 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_5").gameObject;
            iTween.FadeTo(img20.gameObject, 0f, 1);
        }

        // From step 15 back to step 14, with Back_13 and Next_14 restored.
        if(name == "Back_14")
        {
            GameObject NEXT14 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_14").gameObject;
            iTween.FadeTo(NEXT14.gameObject, 1, 0f);
            NEXT14.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT15 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_15").gameObject;
            iTween.FadeTo(NEXT15.gameObject, 0f, 0f);
            NEXT15.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK13 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_13").gameObject;
            iTween.FadeTo(BACK13.gameObject, 1, 0f);
            BACK13.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK14 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_14").gameObject;
            iTween.FadeTo(BACK14.gameObject, 0f, 0f);
            BACK14.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_6 say_5 fades in over 2 seconds and say_6 fades out over 1.
            GameObject img20 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_5").gameObject;
            iTween.FadeTo(img20.gameObject, 1f, 2);
            GameObject img21 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_6").gameObject;
            iTween.FadeTo(img21.gameObject, 0f, 1);
        }

        // This is the highest step handled. It hides Next_16, so NEXT must contain a child with
        // that name even though no Back_16 branch exists; otherwise the lookup throws before any
        // of this branch's other changes.
        if (name == "Back_15")
        {
            GameObject NEXT15 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_15").gameObject;
            iTween.FadeTo(NEXT15.gameObject, 1, 0f);
            NEXT15.GetComponent<BoxCollider2D>().enabled = true;


            GameObject NEXT16 = GameObject.Find("Guide_Combo").transform.FindChild("NEXT").transform.FindChild("Next_16").gameObject;
            iTween.FadeTo(NEXT16.gameObject, 0f, 0f);
            NEXT16.GetComponent<BoxCollider2D>().enabled = false;

            GameObject BACK14 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_14").gameObject;
            iTween.FadeTo(BACK14.gameObject, 1, 0f);
            BACK14.GetComponent<BoxCollider2D>().enabled = true;

            GameObject BACK15 = GameObject.Find("Guide_Combo").transform.FindChild("BACK").transform.FindChild("Back_15").gameObject;
            iTween.FadeTo(BACK15.gameObject, 0f, 0f);
            BACK15.GetComponent<BoxCollider2D>().enabled = false;

            // Pr_6 say_6 returns over 2 seconds while say_7, the last caption reached by these
            // branches, fades out over 1.
            GameObject img21 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_6").gameObject;
            iTween.FadeTo(img21.gameObject, 1f, 2);
            GameObject img22 = GameObject.Find("Guide_Combo").transform.FindChild("Pr_6").transform.FindChild("say_7").gameObject;
            iTween.FadeTo(img22.gameObject, 0f, 1);
        }

    }
}
