using UnityEngine;

public class marginTopRight : MonoBehaviour {
    public float marginTop=80;
    public float marginRight=80;
    // Use this for initialization
    void Awake()
    {
    }
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // Viewport (1,1) is the top-right corner. The margins move the item left and down in world
        // units.
        gameObject.transform.position = new Vector2(Camera.main.ViewportToWorldPoint(new Vector2(1, 1)).x - marginRight, Camera.main.ViewportToWorldPoint(new Vector2(1, 1)).y - marginTop);
    }
}
