/*
 * Moves a 2D character from the horizontal axis, but only while the linked champkayer6 has sawari
 * set to false. Otherwise it freezes the body and sets the walk animation's speed to zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class normalpayler : MonoBehaviour
{

    public champkayer6 champkayer6;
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
        if (champkayer6.sawari == false)
        {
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
        else
        {
            // A Static body does not move. This class never sets the body type back, so the body
            // stays Static once sawari has been true.
            rg.bodyType = RigidbodyType2D.Static;
           
            anm.SetFloat("speed", 0);
        }


    }


}
