/*
 * Moves a 2D character left and right from the Horizontal axis and reports which tagged desks it
 * is touching through flags on minigamevanphong. The speed sent to its own animator is also fed to
 * three other animators, so they animate in step. The prompt fiamge appears on entering a desk
 * only once dalaydo is set and while neither m1 nor m2 is open.
 */
using UnityEngine;

public class girlvanphong : MonoBehaviour
{
    public GameObject m1;
    public GameObject m2;
    public GameObject fiamge;
    public Animator[] abntaileiu;
    public float speed = 10.0f;
    public minigamevanphong minigamevanphong;
    Animator anm;
    float direction;
    Rigidbody2D rg;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        anm = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Either m1 or m2 being open hides the prompt every frame.
        if(m1.activeSelf || m2.activeSelf){
            fiamge.SetActive(false);
        }
        // GetAxis is smoothed between -1 and 1, so at speed 10 the top horizontal speed is 10
        // units per second; vertical velocity is kept as it is.
        direction = Input.GetAxis("Horizontal");
        if(direction > 0){
             rg.velocity = new Vector2(direction * speed, rg.velocity.y);
             // Moving right sets the x scale to -1 and moving left sets it to 1; with no input the
             // scale keeps its last value.
             transform.localScale = new Vector2(-1, 1);
        }else if(direction <0){
             rg.velocity = new Vector2(direction * speed, rg.velocity.y);
             transform.localScale = new Vector2(1, 1);
        }else{
            rg.velocity = new Vector2(0, rg.velocity.y);
        }

        anm.SetFloat("speed", Mathf.Abs(rg.velocity.x));
        abntaileiu[0].SetFloat("speed", Mathf.Abs(rg.velocity.x));
        abntaileiu[1].SetFloat("speed", Mathf.Abs(rg.velocity.x));
        abntaileiu[2].SetFloat("speed", Mathf.Abs(rg.velocity.x));
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("banboss")){
            minigamevanphong.laydo = true;
        }
        if(collision.CompareTag("ban1")){
            if(minigamevanphong.dalaydo == true){
                if(m1.activeSelf ==false && m2.activeSelf == false){
                fiamge.SetActive(true);
                }
            }
            minigamevanphong.giamban1 = true;
        }
        if(collision.CompareTag("ban2")){
           if(minigamevanphong.dalaydo == true){
            if(m1.activeSelf ==false && m2.activeSelf == false){
                fiamge.SetActive(true);
            }
            }
            minigamevanphong.giamban2 = true;
        }

        if(collision.CompareTag("ban3")){
            if(minigamevanphong.dalaydo == true){
            if(m1.activeSelf ==false && m2.activeSelf == false){
                fiamge.SetActive(true);
            }
            }
            minigamevanphong.giamban3 = true;
        }
    }
      public void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving a desk hides the prompt and clears that desk's flag.
        if(collision.CompareTag("banboss")){
            minigamevanphong.laydo = false;
        }
        if(collision.CompareTag("ban1")){
            fiamge.SetActive(false);
            minigamevanphong.giamban1 = false;
        }
        if(collision.CompareTag("ban2")){
            fiamge.SetActive(false);
            minigamevanphong.giamban2 = false;
        }

        if(collision.CompareTag("ban3")){
            fiamge.SetActive(false);
            minigamevanphong.giamban3 = false;
        }
    }
}
