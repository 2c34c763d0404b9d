/*
 * Moves a 2D character from the horizontal input axis, and reports through flags on the linked
 * minigamesieuthi component which tagged trigger zones it is standing in. Update sets velocity and
 * facing every frame. The trigger callbacks set a flag on entry and clear the same flag on exit.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public GameObject fimage;
    public minigamesieuthi minigamesieuthi;
    public GameObject paneldo;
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

        // GetAxis returns a value from -1 to 1, so at speed 10 an axis value of 0.5 gives an x
        // velocity of 5. Vertical velocity is carried over unchanged, so gravity keeps acting.
        direction = Input.GetAxis("Horizontal");
        if (direction > 0)
        {
            rg.velocity = new Vector2(direction * speed, rg.velocity.y);
            // Moving right mirrors the sprite with x scale -1 and moving left restores 1. Standing
            // still keeps whichever facing was last set.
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
        // Each tag maps to one flag. The checks are independent ifs, so one collider is tested
        // against all four tags.
        if (collision.CompareTag("box"))
        {
            minigamesieuthi.luado = true;

        }
        if (collision.CompareTag("hoaqua"))
        {
            minigamesieuthi.giamhoaqua = true;

        }
        if (collision.CompareTag("banhkeo"))
        {
            minigamesieuthi.giambanhkeo = true;

        }
        if (collision.CompareTag("nuocngot"))
        {
            minigamesieuthi.giamnuocngot = true;

        }

    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("box"))
        {
            minigamesieuthi.luado = false;

        }
        if (collision.CompareTag("hoaqua"))
        {
            minigamesieuthi.giamhoaqua = false;

        }
        if (collision.CompareTag("banhkeo"))
        {
            minigamesieuthi.giambanhkeo = false;

        }
        if (collision.CompareTag("nuocngot"))
        {
            minigamesieuthi.giamnuocngot = false;

        }
    }
}
