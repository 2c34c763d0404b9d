/*
 * Moves a 2D character sideways from the horizontal input axis. The Animator's "speed" float gets
 * the absolute x velocity.
 */
using UnityEngine;

public class normalpayler3 : MonoBehaviour
{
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
        direction = Input.GetAxis("Horizontal");
        if (direction > 0)
        {
            rg.velocity = new Vector2(direction * speed, rg.velocity.y);
            // x scale is -1 while moving right and 1 while moving left. Zero input stops
            // horizontal motion, keeps y velocity and leaves the facing unchanged.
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
}
