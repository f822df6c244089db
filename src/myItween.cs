/*
 * Fades sprites in and out: at start the sibling btnUnderstand fades in, while this object loops
 * through fading in, waiting, fading out and waiting. fadeTo only starts the fadeTo1 coroutine,
 * which changes a SpriteRenderer's alpha in 30 timed steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class myItween : MonoBehaviour {

	// Use this for initialization
	void Start () {
		fadeTo(transform.parent.FindChild("btnUnderstand").gameObject,1, 2,true);
		StartCoroutine(startOb());
	}
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator startOb(){
		fadeTo(gameObject,1, 2,true);
		// Each fade lasts 2 seconds, so a 3-second wait leaves about a 1-second hold.
		yield return new WaitForSeconds(3f);
		fadeTo(gameObject,0, 2,true);
		yield return new WaitForSeconds(3f);
		StartCoroutine(startOb());
	}

	void fadeTo(GameObject ob,float val,float times,bool nochild=true){
		StartCoroutine(fadeTo1(ob,val,times,nochild));
	}


	IEnumerator fadeTo1(GameObject ob,float val,float times,bool nochild=true){

		// When nochild is false, each direct child gets its own fade coroutine.
		if (!nochild) {
			foreach(Transform t in ob.transform){
				fadeTo(t.gameObject, val, times, nochild);
			}
		}
		if (ob != null) {
			int maxLoop=30;
			if (ob.GetComponent<SpriteRenderer> () != null) {
				if (val == 0) {
					float alfa=ob.GetComponent<SpriteRenderer> ().color.a;
					float ori=alfa;
					int i=0;
					while(i<maxLoop){
						alfa-=ori/maxLoop;
						alfa=alfa<0?0:alfa;
						ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1,alfa);
						yield return new WaitForSeconds (times/maxLoop);
						i++;
					}
				} else {
					// The fade-in restarts from alpha 0 and sets the color to white. With val 1
					// and times 2, alpha rises by 1/30 every 2/30 seconds and reaches 1 after 30
					// steps.
					ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1,0);
					float alfa=0;
					int i=0;
					while(i<maxLoop){
						alfa+=val/maxLoop;
						alfa=alfa>1?1:alfa;
						ob.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1,alfa);
						yield return new WaitForSeconds (times/maxLoop);
						i++;
					}
				}
			} 
		}

	}
}
