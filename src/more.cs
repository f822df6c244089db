using UnityEngine;

public class more : MonoBehaviour
{
    public string URL;
    // Use this for initialization
    void Start()
    {
        // Start replaces any URL set in the Inspector.
        URL = "https://play.google.com/store/apps/details?id=com.dortetix.river.crossing.challenge";
        URL = "https://play.google.com/store/apps/details?id=com.dortetix.river.crossing.challenge";
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// This only fires if the object has a collider.
    /// </summary>
    void OnMouseDown()
    {
            UnityEngine.Application.OpenURL(URL + "&device=UNITY_ANDROID");
    }
}
