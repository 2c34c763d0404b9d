/*
 * Handles talking to a character that opens the sawari examination scene. Entering with the player
 * tag shows the talk button unless a session flag is set. buttalk either flashes a one-second
 * trangthai banner, when gamedata.trangthai is above 0, or hides the coin UI and fires the scene
 * transition. The sawari flag is set at once, and chuyen2 enables the scene 1.5 seconds later.
 * thoatsawari clears the flag so the button can appear again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class champkayer6 : MonoBehaviour
{
    public GameObject coin;
    public GameObject bannercoin;
    public GameObject tranthaion;
    public gamedata gamedata;
    public GameObject anmpl;
    public sawarictrl sawarictrl;
    public Animator palchuyencanh;
    public GameObject wari;
    public bool sawari;
    public GameObject but;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // While sawari is true the talk button stays hidden, until thoatsawari resets it.
        if (collision.CompareTag("player") && sawari == false)
        {
            but.SetActive(true);
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("player") )
        {
            but.SetActive(false);
        }
    }
    public void buttalk()
    {
        // Any trangthai above 0 blocks the session and only shows tranthaion for one second.
        if (gamedata.trangthai > 0)
        {
            tranthaion.SetActive(true);
            StartCoroutine(on());
        }
        else
        {
            coin.SetActive(false);
            bannercoin.SetActive(false);
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen2());
            sawari = true;
        }
    }
    public void thoatsawari()
    {
        sawari = false;
    }
    /// <summary>
    /// The 1.5-second wait lets the chuyencanh transition play before wari appears. It then sets
    /// index 6, starts the "kham" animation and places the player at (4.5, -0.93).
    /// </summary>
    IEnumerator chuyen2()
    {
        yield return new WaitForSeconds(1.5f);
        wari.SetActive(true);
        sawarictrl.indexcanh = 6;
        anmpl.GetComponent<Animator>().SetBool("kham",true);
        anmpl.transform.position = new Vector2(4.5f,-0.93f);
        // An x scale of -1 mirrors the player sprite horizontally.
        anmpl.transform.localScale = new Vector2(-1, 1);
    }
    IEnumerator on()
    {
        yield return new WaitForSeconds(1f);
        tranthaion.SetActive(false);
    }
}
