/*
 * Bathroom version of the same flow: pressing F inside a "phongtam" trigger starts a session when
 * gamedata.theluc is at least 20 and gamedata.trangthai is not 0. Otherwise it shows the stamina
 * or trangthai banner and hides it after one second. A session makes the body kinematic, places
 * the player at (-3.9, -1.56) and sets the "tam" animator flag. A second later sawarion moves the
 * camera, shows sawarigym and sets scene index 10. The trigger callbacks keep giammaychay in step
 * with the maychay prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class addmaychay2 : MonoBehaviour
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
                // Threshold 20: with theluc 19 the stamina banner shows even if trangthai is
                // nonzero.
                if (gamedata.theluc < 20)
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
                    // Kinematic keeps physics from moving the player off the fixed spot set on the
                    // next line.
                    rg.bodyType = RigidbodyType2D.Kinematic;
                    gameObject.transform.position = new Vector2(-3.9f, -1.56f);
                    dangchay = true;
                    anm.SetBool("tam", true);
                    StartCoroutine(sawarion());
                }
            }

        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {

        // The flag check keeps a second enter event from re-running the activation.
        if (collision.CompareTag("phongtam") && giammaychay == false)
        {
            maychay.SetActive(true);
            giammaychay = true; 
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("phongtam"))
        {
            maychay.SetActive(false);
            giammaychay = false;
        }
    }
    /// <summary>
    /// Waits one second, then puts sawarigym at the origin and the camera at x -3.29 with its y
    /// kept. It sets scene index 10 and hides pal.
    /// </summary>
    IEnumerator sawarion()
    {
        yield return new WaitForSeconds(1f);
        sawarigym.transform.position = new Vector3(0, 0, 0);
        cam.transform.position = new Vector3(-3.29f, cam.transform.position.y, -10);
        coni.SetActive(false);
        manbut.SetActive(false);
        sawarigym.SetActive(true);
        sawarictrl.indexcanh = 10;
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
