/*
 * Runs the tennis round loop. butstart2 arms a 4 s countdown, after which Update opens a 30 s
 * round and spawns bong copies along target's row every 1 to 1.5 s. thanhcong or thatbai end the
 * round and only set and display the reward fields. xacnhanthanhcong or xacnhanthatbai then add
 * those rewards to gamedata, destroy every object tagged "bong" and leave through a delayed scene
 * switch. datdauminigame, time, timedemnguoc and point carry the round state between these
 * methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tennis round. Balls spawn at random x positions, and each F press in a round while cothenhat is
/// set scores a point. Ten points before 30 s win.
/// </summary>
public class minigametenis : MonoBehaviour
{
    public GameObject hoanthanh;
    public GameObject palthatbai;
    public GameObject paneldo;
    public AudioSource click;
    public gamedata gamedata;
    public GameObject sawari;
    public GameObject butquit;
    public GameObject bannercoin;
    public GameObject coin;
    public GameObject minigame;
    public Animator palchuyencanh;
    public Animator anmpl;
    /// <summary>
    /// Seconds until the next ball spawns. It counts down only during a round, and each round start
    /// seeds it with 0.5 to 1 s.
    /// </summary>
    float delay;
    public float x;
    /// <summary>
    /// Spawn anchor. Only its x changes per ball; its y and rotation are kept, so every ball
    /// appears on one horizontal line.
    /// </summary>
    public GameObject target;

    public GameObject bong;
    public static bool cothenhat;
    public Text texttime;
    public GameObject panelbatdau;
    public float point;
    public Text textpoint;
    public bool datdauminigame;
    public Text texttimedemnguoc;
    public Text[] textthuong;
    public Text[] texttru;
    public int tiencong;
    public int trutheluc;
    public int congnhannhen;
    public int congkinhnghiem;
    float timedemnguoc;
    public GameObject butstart;
    public float time;
    public Slider sli;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When a round ends, delay freezes at its leftover value instead of spawning; the next
        // round start overwrites it.
        if (delay > 0 && datdauminigame==true)
        {
            delay -= Time.deltaTime;
            if(delay <= 0)
            {
                // Float overload, so both bounds are inclusive.
                x = Random.Range(-5.75f, 3.2f);
                target.transform.position = new Vector2(x, target.transform.position.y);
                // Spawned balls are not kept in a field. The confirm methods find them by the
                // "bong" tag, so the prefab needs that tag to be removed.
                Instantiate(bong, target.transform.position, target.transform.rotation);
                delay = Random.Range(1f, 1.5f);
            }
        }
        // Scoring needs a running round and the static cothenhat, which this class never writes.
        // Being static, it is shared by every instance.
        if (cothenhat == true && datdauminigame == true)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                click.Play();
                anmpl.SetTrigger("nhat");
                point += 1;
                // Checking here ends the round on the tenth press itself. thanhcong clears
                // datdauminigame, so the timer block below skips this frame.
                if(point >= 10)
                {
                    thanhcong();
                }
            }
        }
        texttime.text = ((int)time).ToString() + "s";
        textpoint.text = "ポイント:" + point.ToString() + "/10";
        // Time drains only while datdauminigame is true, so a win freezes the clock text and
        // slider at the time left.
        if (time > 0 && datdauminigame == true)
        {
            if (point >= 10)
            {
                thanhcong();
            }
            time -= Time.deltaTime;
            if (time <= 0)
            {


                datdauminigame = false;
                thatbai();
            }
        }
        // Counts down from 4, shown as 3, 2, 1, 0. At zero it seeds the first spawn delay, sets 30
        // s and opens the round.
        if (datdauminigame == false && timedemnguoc > 0)
        {
            timedemnguoc -= Time.deltaTime;
            if (timedemnguoc <= 0)
            {

                delay = Random.Range(0.5f, 1f);
                time = 30;
                datdauminigame = true;
                panelbatdau.SetActive(false);

            }
        }
        texttimedemnguoc.text = ((int)timedemnguoc).ToString();
        sli.value = time / 30;
    }
    /// <summary>
    /// Start handler. Arming timedemnguoc lets Update run the countdown, and hiding butstart
    /// prevents a second press until a confirm method shows it.
    /// </summary>
    public void butstart2()
    {
        timedemnguoc = 4;
        butstart.SetActive(false);
    }
    /// <summary>
    /// Win payout of 2000/25/30/20, stored for the later confirm call and shown in textthuong. With
    /// buffs: 2000 + 600 = 2600, 30 + 9 = 39, 20 + 6 = 26.
    /// </summary>
    public void thanhcong()
    {
        datdauminigame = false;
        tiencong = 2000;
        trutheluc = 25;
        congkinhnghiem = 30;
        congnhannhen = 20;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100 + congnhannhen;
            textthuong[2].text = "+" + nhannhen.ToString();
        }
        else
        {
            textthuong[2].text = "+" + congnhannhen.ToString();
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem * 30 / 100 + congkinhnghiem;
            textthuong[3].text =  "+" +kinhnghiem.ToString();
        }
        else
        {
            textthuong[3].text = "+" + congkinhnghiem.ToString();
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong; textthuong[0].text = "+"+cong.ToString();
        }
        else
        {
            textthuong[0].text = "+" + tiencong.ToString();
        }
        textthuong[1].text = "-"+trutheluc.ToString();
        hoanthanh.SetActive(true);
    }
    /// <summary>
    /// Fail payout of 1000/25/15/10, shown in texttru. Buffed amounts are 1300, 19 (15*30/100
    /// truncates to 4) and 13. Balls stay on screen, but spawning and scoring stop because
    /// datdauminigame is false.
    /// </summary>
    public void thatbai()
    {
        tiencong = 1000;
        trutheluc = 25;
        congkinhnghiem = 15;
        congnhannhen = 10;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100 + congnhannhen;

            texttru[2].text = "+"+nhannhen.ToString();
        }
        else
        {
            texttru[2].text = "+" + congnhannhen.ToString();
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem =
            congkinhnghiem * 30 / 100 + congkinhnghiem;
            texttru[3].text = "+" + kinhnghiem.ToString();
        }
        else
        {
            texttru[3].text = "+" + congkinhnghiem.ToString();
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong;
            texttru[0].text = "+" + cong.ToString();
        }
        else
        {
            texttru[0].text = "+" + tiencong.ToString();
        }
        texttru[1].text = "-" + trutheluc.ToString();
        datdauminigame = false;
        palthatbai.SetActive(true);
    }
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1f);
        paneldo.SetActive(false);
    }
    /// <summary>
    /// Applies the reward fields last set by thanhcong or thatbai, so one of them must have run. It
    /// then resets the round and leaves through chuyen2.
    /// </summary>
    public void xacnhanthanhcong()
    {
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100 + congnhannhen;
            gamedata.donhanhnhen += nhannhen;
        }
        else
        {
            gamedata.donhanhnhen += congnhannhen;
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem =
            congkinhnghiem * 30 / 100 + congkinhnghiem;
            gamedata.kinhnghiem += kinhnghiem;
        }
        else
        {
            gamedata.kinhnghiem += congkinhnghiem;
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong;
            gamedata.tien += cong;
        }
        else
        {
            gamedata.tien += tiencong;
        }
        gamedata.theluc -= trutheluc;
        // Only one level per call. Reaching maxexp sets kinhnghiem to 0, discarding any excess.
        if(gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp = gamedata.maxexp + 20;
            gamedata.kinhnghiem = 0;
        }
        // With timedemnguoc at 0, no countdown runs until butstart2 is pressed again.
        timedemnguoc = 0;
        point = 0;
        butquit.SetActive(true);
        butstart.SetActive(true);

        // FindGameObjectsWithTag returns only active objects, so inactive balls are not removed
        // here.
        foreach (GameObject quabong in GameObject.FindGameObjectsWithTag("bong"))
        {
            Destroy(quabong);
        }
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// Same bookkeeping as xacnhanthanhcong; only the exit differs, going through chuyen.
    /// </summary>
    public void xacnhanthatbai()
    {
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100 + congnhannhen;
            gamedata.donhanhnhen += nhannhen;
        }
        else
        {
            gamedata.donhanhnhen += congnhannhen;
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem =
            congkinhnghiem * 30 / 100 + congkinhnghiem;
            gamedata.kinhnghiem += kinhnghiem;
        }
        else
        {
            gamedata.kinhnghiem += congkinhnghiem;
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong;
            gamedata.tien += cong;
        }
        else
        {
            gamedata.tien += tiencong;
        }
        gamedata.theluc -= trutheluc;
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp = gamedata.maxexp + 20;
            gamedata.kinhnghiem = 0;
        }
        timedemnguoc = 0;
        point = 0;
        butquit.SetActive(true);
        butstart.SetActive(true);

        foreach (GameObject quabong in GameObject.FindGameObjectsWithTag("bong"))
        {
            Destroy(quabong);
        }
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
    }
    IEnumerator chuyen2()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        bannercoin.SetActive(true);
        coin.SetActive(true);
    }
    /// <summary>
    /// Fail exit. It closes the minigame and reopens sawari with indexcanh 4.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 4;
        
    }
}
