/*
 * Scales this object uniformly from the camera's aspect against a 16:9 or 4:3 reference, then
 * shifts it vertically so its children's rendered extent sits distanceY from the bottom or top
 * screen edge. Awake picks the ratio and applies it once. FixedUpdate reapplies it until hideThis,
 * scheduled one second after Awake, disables the component. Each scale is also written to the
 * static gameControll.valScale.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AutoStretchSprite : MonoBehaviour {

	public bool KeepAspectRatio;
	public bool rate_4_3;
	public bool rate_16_9;
	public bool top;
	public bool ExecuteOnUpdate = true;
	private float w1 = 16;
	private float h1 = 9;

    public float distanceY = 80;

	void Awake(){
		if (rate_16_9) {
			rate_4_3 = false;
		} else {
			rate_4_3 = true;
			w1 = 4;
			h1 = 3;
		}
		scaleRate (w1, h1);
		Invoke ("hideThis", 1);
	}

	void FixedUpdate()
	{
		if (ExecuteOnUpdate){
			scaleRate (w1, h1);
		}
	}
	
	void hideThis(){
		ExecuteOnUpdate = false;
		GetComponent<AutoStretchSprite> ().enabled = false;
	}

	private void scaleRate(float w , float h){
		getBound ();
		float cameraHeight = Camera.main.orthographicSize;
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		
		
		// Equals (h/w)*(camera aspect): for a 16:9 reference on a 4:3 screen, 9/16*4/3 gives 0.75.
		float newScale = h * cameraWidth / (w * cameraHeight);
		transform.localScale = new Vector3 (newScale, newScale, 1);
		gameControll.valScale = newScale;
	}

	/// <summary>
	/// Sorts each child's rendered height into an extent above this object's y (newListBound) and
	/// one below (newListBound2). A child straddling the origin adds its far reach to its own side
	/// and its leftover reach to the other side.
	/// </summary>
	private void getBound(){
		List<float> newListBound = new List<float> ();

		List<float> newListBound2 = new List<float> ();
        
		foreach (Transform child in transform) {
			if (child.gameObject.GetComponent<Renderer> ()!=null) {
				float Height = child.gameObject.GetComponent<Renderer> ().bounds.size.y;
				Vector3 centerA = child.gameObject.GetComponent<Renderer> ().bounds.center;

				float halfHeight = Height / 2;

				float distance = Vector3.Distance (new Vector3 (0, transform.position.y , 0), new Vector3 (0, centerA.y , 0));

				if (child.transform.position.y <= ( transform.position.y )) {
					if (distance>Height/2 ){
						halfHeight = distance+Height/2;
						newListBound2.Add(halfHeight);
					}else{
						halfHeight = Height/2 +distance;
						newListBound2.Add(halfHeight);
						float tmpC = Height/2 -distance;
						newListBound.Add(tmpC);
					}
				}
                
				else{
					if (distance>Height/2 ){
						
						halfHeight = distance+Height/2;
						newListBound.Add(halfHeight);
					}else{
						halfHeight = Height/2 +distance;
						newListBound.Add(halfHeight);
						float tmpC = Height/2 - distance;
						newListBound2.Add(tmpC);
					}
				}
			}
		}

		newListBound.Sort ();
		newListBound2.Sort ();

		float FarRight = 0;

		float FarRightM = 0;

		if (newListBound.Count>0) {
			// This is the largest upward extent. It stays 0 when no renderer reaches above.
			FarRight = newListBound.Last();
            
		}
		
		if (newListBound2.Count>0) {
			FarRightM = newListBound2.Last();
		}


		


		float sum = FarRight+FarRightM;
        Vector3 posSprite = Camera.main.ViewportToWorldPoint (new Vector2(0, 0));

		if (top) {
			posSprite = Camera.main.ViewportToWorldPoint (new Vector2(0, 1));
		}
        // Takes only the edge's y, so distanceBS measures a purely vertical gap.
        posSprite = new Vector3 (transform.position.x , posSprite.y , transform.position.z);

		float distanceBS = Vector3.Distance ( transform.position ,posSprite);

		if (!top) {
			// The gap between the lowest child and the screen edge is moved to exactly distanceY.
			// For example, distanceBS 5, FarRightM 2 and distanceY 1 give realSum 3, a move down
			// of 2.
			float realSum = distanceBS - FarRightM;
            if (distanceY < realSum){
				transform.position = transform.position + new Vector3 (0,- (realSum - distanceY), 0);
			}else{
                
                transform.position = transform.position + new Vector3 (0, distanceY - realSum, 0);
			}

			// Only an exact zero gap stops the per-step updates early.
			if (realSum == 0) {
				hideThis();
			}
		} else {
			float realSum = distanceBS - FarRight;

			// Mirrors the bottom case. An equal gap leaves the position unchanged.
			if (distanceY > realSum){
				transform.position = transform.position + new Vector3 (0,- (distanceY - realSum), 0);
			}else if (distanceY < realSum){
				transform.position = transform.position + new Vector3 (0, (realSum - distanceY), 0);
			}
			if (realSum == 0) {
				hideThis();
			}
		}
	}
}
