using UnityEngine;

public class ruleObs : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Two order values for an obstacle rule, set in the inspector.
	/// </summary>
	public int order1;
	public int order2;
}
