using UnityEngine;

public class champkayer2 : MonoBehaviour
{
    public GameObject bannersawari;
    public GameObject minimassagegame;
    public GameObject but;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The prompt button appears only when minimassagegame and bannersawari are both inactive.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("player") && minimassagegame.activeSelf == false && bannersawari.activeSelf == false)
        {
            but.SetActive(true);
        }
    }
    /// <summary>
    /// Leaving always hides the button, even if entry did not show it.
    /// </summary>
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("player"))
        {
            but.SetActive(false);
        }
    }
}
