/*
 * Lets the player start a treadmill session by pressing F while standing inside a trigger tagged
 * "maytap". Entering that trigger shows the maychay prompt and sets giammaychay, and leaving hides
 * the prompt and clears the flag. Update acts only while the flag is set. It checks
 * gamedata.theluc first, then gamedata.trangthai, and either flashes a one-second banner or starts
 * the session. A started session pins the player and plays the running animation, and sawarion
 * switches to the sawarigym scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class addmaychay : MonoBehaviour
{
    public GameObject pal;
    public GameObject bannersuckhoe;
    public GameObject bannekdutheluc;
    public gamedata gamedata;
    public Animator palchuyencanh;
    public GameObject manbut;
    public GameObject coni;
    public Camera cam;
    public sawarictrl sawarictrl;
    public GameObject sawarigym;
    public GameObject butf;
    public Rigidbody2D rg;
    public Animator anm;
    public bool dangchay;
    public bool giammaychay;
    public GameObject maychay;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // F pressed outside the trigger does nothing, because giammaychay is only true between
        // enter and exit.
        if (giammaychay == true )
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                // Stamina is checked before trangthai, so with theluc 5 and trangthai 0 only the
                // stamina banner appears.
                if (gamedata.theluc < 10)
                {
                    bannekdutheluc.SetActive(true);
                    StartCoroutine(offtheluc());
                }
                else if (gamedata.trangthai == 0)
                {
                    bannersuckhoe.SetActive(true);
                    StartCoroutine(offsuckhoe());
                }
                else
                {
                    pal.SetActive(true);
                 butf.SetActive(false);
                 // A kinematic body is no longer moved by gravity or collisions, so the player
                 // stays at the y of -0.84 set next.
                 rg.bodyType = RigidbodyType2D.Kinematic;
                 gameObject.transform.position = new Vector2(gameObject.transform.position.x, -0.84f);
                 dangchay = true;
                 anm.SetBool("dangchay", true);
                 StartCoroutine(sawarion());
                }
            }
              
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // The giammaychay guard stops a repeated enter event from reactivating the prompt while
        // the player is already inside.
        if (collision.CompareTag("maytap") && giammaychay == false)
        {
            maychay.SetActive(true);
            giammaychay = true;
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("maytap") )
        {
            maychay.SetActive(false);
            giammaychay = false;
        }
    }
    /// <summary>
    /// After one second it puts sawarigym at the origin and moves the camera to x -5.66, keeping
    /// the camera's y. It then sets scene index 7 and hides pal, which was shown at the key press
    /// to cover this second.
    /// </summary>
    IEnumerator sawarion()
    {
        yield return new WaitForSeconds(1f);
        sawarigym.transform.position = new Vector3(0, 0, 0);
        cam.transform.position = new Vector3(-5.66f, cam.transform.position.y, -10);
        coni.SetActive(false);
        manbut.SetActive(false);
        sawarigym.SetActive(true);
        sawarictrl.indexcanh = 7;
        pal.SetActive(false);
    }
    IEnumerator offtheluc()
    {
        yield return new WaitForSeconds(1f);
        bannekdutheluc.SetActive(false);
    }
    IEnumerator offsuckhoe()
    {
        yield return new WaitForSeconds(1f);
        bannersuckhoe.SetActive(false);
    }
}
