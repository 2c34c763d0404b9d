using UnityEngine;

/// <summary>
/// Holds references to gamedata and a set of panels; no per-frame logic runs here.
/// </summary>
public class bannerxemlaicanhS : MonoBehaviour
{
    public gamedata gamedata;
    public GameObject[] pal;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
