using UnityEngine;

public class champkayer5 : MonoBehaviour
{
    public GameObject sawari;
    public GameObject minigamevanphong;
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
    /// The prompt button appears only when minigamevanphong and sawari are both inactive.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("player") && minigamevanphong.activeSelf == false && sawari.activeSelf == false)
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
