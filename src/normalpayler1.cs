/*
 * Moves a 2D character from the horizontal axis and lets it mark a tagged ball as pickable.
 * Touching a "bong" trigger while neither m nor m2 is active sets minigametenis.cothenhat and
 * shows fimage. Leaving the trigger clears both.
 */
using UnityEngine;

public class normalpayler1 : MonoBehaviour
{
    public GameObject m;
    public GameObject m2;
    public GameObject fimage;
    private Animator anm;
    private float direction;
    public float speed = 10f;
    private Rigidbody2D rg;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        anm = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hides the fimage prompt every frame while m or m2 is active, even if the character is
        // still inside the trigger.
        if(m.activeSelf == true || m2.activeSelf ==  true)
        {
            fimage.SetActive(false);
        }

        direction = Input.GetAxis("Horizontal");
        if (direction > 0)
        {
            rg.velocity = new Vector2(direction * speed, rg.velocity.y);
            transform.localScale = new Vector2(-1, 1);
        }
        else if (direction < 0)
        {
            rg.velocity = new Vector2(direction * speed, rg.velocity.y);
            transform.localScale = new Vector2(1, 1);
        }
        else if (direction == 0)
        {
            rg.velocity = new Vector2(0, rg.velocity.y);
        }
        anm.SetFloat("speed", Mathf.Abs(rg.velocity.x));

    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bong"))
        {
            // The flag and prompt are set only when entering with both m and m2 inactive.
            // Activating one of them later does not clear cothenhat; only leaving the trigger
            // does.
            if (m.activeSelf==false && m2.activeSelf == false)
            {
                minigametenis.cothenhat = true;
                fimage.SetActive(true);

            }
            
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("bong"))
        {
            // Exit clears the flag no matter what state m and m2 are in.
            minigametenis.cothenhat = false;
            fimage.SetActive(false);
        }
    }
}
