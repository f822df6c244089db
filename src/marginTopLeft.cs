using UnityEngine;
using UnityEngine.UI;
public class marginTopLeft : MonoBehaviour {
	public static bool zooming = false;
    public float marginTop;
    public float marginLeft;
    float itemWidth;
    float itemHeight;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Viewport (0,1) is the top-left corner. The offsets are world units, so they scale with
        // camera size.
        gameObject.transform.position = new Vector2(Camera.main.ViewportToWorldPoint(new Vector2(0, 1)).x+itemWidth+ marginLeft, Camera.main.ViewportToWorldPoint(new Vector2(0, 1)).y - marginTop);
    }
}
