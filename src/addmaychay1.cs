/*
 * Yoga-mat version of the same flow: pressing F inside a "thamyoga" trigger starts a session if
 * gamedata.theluc is at least 15 and gamedata.trangthai is not 0. Otherwise it flashes the
 * matching banner for one second. A session makes the body kinematic, snaps the player to (1.02,
 * -2.34) and sets the "tapyoga" animator flag. After one second sawarion centres sawarigym, moves
 * the camera and sets scene index 8. Enter and exit of the trigger toggle the maychay prompt and
 * the giammaychay flag that Update waits on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class addmaychay1 : MonoBehaviour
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
        if (giammaychay == true)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                // Stamina below 15 blocks the session before trangthai is even looked at.
                if (gamedata.theluc < 15)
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
                    butf.SetActive(false);
                    rg.bodyType = RigidbodyType2D.Kinematic;
                    // Both coordinates are fixed here, unlike the treadmill version, so the player
                    // lands on the same spot wherever they pressed F.
                    gameObject.transform.position = new Vector2(1.02f, -2.34f);
                    dangchay = true;
                    anm.SetBool("tapyoga", true);
                    StartCoroutine(sawarion());
                }
            }


        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first enter while giammaychay is false shows the prompt.
        if (collision.CompareTag("thamyoga") && giammaychay == false)
        {
            maychay.SetActive(true);
            giammaychay = true;
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("thamyoga"))
        {
            maychay.SetActive(false);
            giammaychay = false;
        }
    }
    /// <summary>
    /// After one second the camera x becomes -1.84 with its y kept, sawarictrl.indexcanh becomes 8,
    /// and pal is hidden; pal is never shown in this class.
    /// </summary>
    IEnumerator sawarion()
    {
        yield return new WaitForSeconds(1f);
        sawarigym.transform.position = new Vector3(0, 0, 0);
        cam.transform.position = new Vector3(-1.84f, cam.transform.position.y, -10);
        coni.SetActive(false);
        manbut.SetActive(false);
        sawarigym.SetActive(true);
        sawarictrl.indexcanh = 8;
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
