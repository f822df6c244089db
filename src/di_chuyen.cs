/*
 * Moves the object back and forth between its starting position and target at a random speed,
 * flipping its horizontal scale at each end.
 */
using UnityEngine;
using UnityEngine.UI;

public class di_chuyen : MonoBehaviour {
	public float speed;
	public Vector3 target;
	public Vector3 oldPos;
	/// <summary>
	/// abc is false while heading to target and true while returning to oldPos.
	/// </summary>
	private bool abc;
	// Use this for initialization
	void Start () {
		oldPos = transform.position;
		speed = Random.Range (0.8f, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (abc==false) {
			transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime*speed);
			// MoveTowards returns the target itself once within one step, so this comparison does
			// succeed.
			if (transform.position==target) {
				abc=true;
				transform.localScale=new Vector3(-1f,1f,1f);
			}
		} else {
			transform.position = Vector3.MoveTowards (transform.position, oldPos, Time.deltaTime*speed);
			if (transform.position==oldPos) {
				abc=false;
				transform.localScale=new Vector3(1f,1f,1f);
			}
		}
	}
}
