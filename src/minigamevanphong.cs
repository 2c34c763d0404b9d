/*
 * Runs a timed document-delivery round. butstart2 arms a 4 s countdown, after which Update opens a
 * 30 s round. An F press while laydo is set picks up a random document of kind 1 to 3. An F press
 * while the matching giamban flag is set scores a point, and a mismatch flashes paneldo. laydo and
 * the giamban flags are never written in this class. Five points lead to thanhcong and a timeout
 * to thatbai; both only set and show rewards. xacnhanthanhcong or xacnhanthatbai then apply them
 * to gamedata, clear the desks and leave through a delayed scene switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class minigamevanphong : MonoBehaviour
{
    public AudioSource click;
    public AudioSource hoanthanhaudi;
    public AudioSource sailuahcon;
    public gamedata gamedata;
    public GameObject sawari;
    /// <summary>
    /// Desk markers for kinds 1 to 3. Their visibility tracks giamban1 to giamban3, but only while
    /// a document is carried.
    /// </summary>
    public GameObject ban1;
    public GameObject ban2;
    public GameObject ban3;
    /// <summary>
    /// Shown during a round exactly while laydo is set, and hidden by the confirm methods.
    /// </summary>
    public GameObject banboss;
    public GameObject bannercoin;
    public GameObject coin;
    public GameObject minigame;
    public Animator palchuyencanh;
    public GameObject butquit;
    public Text texttime;
    public GameObject panelbatdau;
    public bool datdauminigame;
    public Text texttimedemnguoc;
    public Text[] textthuong;
    public Text[] texttru;
    public int tiencong;
    public int trutheluc;
    public int congnhannhen;
    public int congkinhnghiem;
    public GameObject hoanthanh;
    public GameObject palthatbai;
    public GameObject paneldo;
    float timedemnguoc;
    public GameObject butstart;
    public float time;
    public Slider sli;
    public float point;
    public Text textpoint;
    public Animator anm;
    /// <summary>
    /// Carried-document visuals. Pickup shows index indexloaitailieu-1, so the array needs three
    /// entries.
    /// </summary>
    public GameObject[] tailieu;
    /// <summary>
    /// Kind of the carried document, 1 to 3, or 0 after a delivery or timeout. A delivery at ban N
    /// scores only when this equals N.
    /// </summary>
    float indexloaitailieu;
    /// <summary>
    /// True while a document is carried. Pickup requires it false and delivery requires it true.
    /// </summary>
    public bool dalaydo;
    public bool giamban1;
    public bool giamban2;
    public bool giamban3;
    public bool laydo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // banboss follows laydo only during a round. Outside a round it keeps its last state.
        if (datdauminigame == true)
        {
            if (laydo == true)
            {
                banboss.SetActive(true);
            }
            else

            {
                banboss.SetActive(false);
            }
        }
        // The desks keep their last state while nothing is carried.
        if (dalaydo == true)
        {
            if (giamban1 == true)
            {
                ban1.SetActive(true);
            }
            else if (giamban1 == false)
            {
                ban1.SetActive(false);
            }

            if (giamban2 == true)
            {
                ban2.SetActive(true);
            }
            else if (giamban2 == false)
            {
                ban2.SetActive(false);
            }

            if (giamban3 == true)
            {
                ban3.SetActive(true);
            }
            else if (giamban3 == false)
            {
                ban3.SetActive(false);
            }
        }
            // This win check runs before this frame's deliveries further down, so a fifth point is
            // acted on in the next frame, while time is still above zero.
            if (time > 0 && datdauminigame == true)
        {
            if (point >= 5)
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
        texttime.text = ((int)time).ToString() + "s";
        // Countdown from 4, shown as 3, 2, 1, 0. At zero a 30 s round opens and panelbatdau is
        // hidden.
        if (datdauminigame == false && timedemnguoc > 0)
        {
            timedemnguoc -= Time.deltaTime;
            if (timedemnguoc <= 0)
            {

                time = 30;
                datdauminigame = true;
                panelbatdau.SetActive(false);

            }
        }
        texttimedemnguoc.text = ((int)timedemnguoc).ToString();
        // Slider fill goes from 1 at start to 0 at timeout; for example, 6 s left gives 0.2.
        sli.value = time / 30;
        textpoint.text = "ポイント:" + point.ToString() + "/5";

        // Pickup happens only during a round, at laydo, with empty hands.
        if (datdauminigame == true)//click lay do
        {
            if (laydo == true)
            {
                if (dalaydo == false)
                {
                    if (Input.GetKeyDown(KeyCode.F))
                    {
                        click.Play();
                        anm.SetBool("bedo", true);
                        // Int overload with exclusive upper bound, giving 1, 2 or 3. Each value
                        // shows its own tailieu entry.
                        indexloaitailieu = Random.Range(1, 4);
                        if (indexloaitailieu == 1)
                        {
                            tailieu[0].SetActive(true);
                        } else if (indexloaitailieu == 2)
                        {
                            tailieu[1].SetActive(true);
                        } else if (indexloaitailieu == 3)
                        {
                            tailieu[2].SetActive(true);
                        }
                        dalaydo = true;
                    }

                }
            }
        }
        // These delivery checks run after the pickup block, and GetKeyDown holds for the whole
        // frame. A press that picks up a document while a giamban flag is set is therefore judged
        // as a delivery on that same frame.
        if (giamban1 == true && dalaydo == true && Input.GetKeyDown(KeyCode.F))
        {
            if (indexloaitailieu == 1)
            {
                hoanthanhaudi.Play();
                point += 1;
                // Zeroing the kind and hiding all three visuals resets the carry, whichever visual
                // was shown.
                indexloaitailieu = 0;
                anm.SetBool("bedo", false);
                tailieu[0].SetActive(false);   tailieu[1].SetActive(false);   tailieu[2].SetActive(false);
                dalaydo = false;
            }
            else
            {
                // A wrong desk keeps the document carried and flashes paneldo for one second
                // through dooff.
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }
        if (giamban2 == true && dalaydo == true && Input.GetKeyDown(KeyCode.F))
        {
            if (indexloaitailieu == 2)
            {
                hoanthanhaudi.Play();
                point += 1;
                indexloaitailieu = 0;
                anm.SetBool("bedo", false);
                tailieu[0].SetActive(false);   tailieu[1].SetActive(false);   tailieu[2].SetActive(false);
                dalaydo = false;
            }
            else
            {
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }
        if (giamban3 == true && dalaydo == true && Input.GetKeyDown(KeyCode.F))
        {
            if (indexloaitailieu == 3)
            {
                hoanthanhaudi.Play();
                point += 1;
                indexloaitailieu = 0;
                anm.SetBool("bedo", false);
                tailieu[0].SetActive(false);   tailieu[1].SetActive(false);   tailieu[2].SetActive(false);
                dalaydo = false;
            }
            else
            {
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }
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
    /// Win payout of 3500/30/40/30, stored for the confirm call and shown in textthuong. Buffed
    /// amounts are 4550, 52 and 39. Unlike thatbai, it leaves any carried document in place.
    /// </summary>
    public void thanhcong()
    {
        datdauminigame = false;
        tiencong = 3500;
        trutheluc = 30;
        congkinhnghiem = 40;
        congnhannhen = 30;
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
            int kinhnghiem =
            congkinhnghiem * 30 / 100 + congkinhnghiem;
            textthuong[3].text = "+" + kinhnghiem.ToString();
        }
        else
        {
            textthuong[3].text = "+" + congkinhnghiem.ToString();
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong;
            textthuong[0].text = "+" + cong.ToString();
        }
        else
        {
            textthuong[0].text = "+" + tiencong.ToString();
        }
        textthuong[1].text = "-" + trutheluc.ToString();
      
        hoanthanh.SetActive(true);
    }
    /// <summary>
    /// On timeout any carried document is dropped, so it cannot be delivered after the round. The
    /// fail payout is 1750/20/15. Buffed it is 2275, 26 and 19, since 15*30/100 truncates to 4.
    /// </summary>
    public void thatbai()
    {
        indexloaitailieu = 0;
        anm.SetBool("bedo", false);
        tailieu[0].SetActive(false);   tailieu[1].SetActive(false);   tailieu[2].SetActive(false);
        dalaydo = false;
       tiencong = 1750;
        trutheluc = 30;
        congkinhnghiem = 20;
        congnhannhen = 15;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100 + congnhannhen;

            texttru[2].text = "+" + nhannhen.ToString();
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
        texttru[1].text = "-" + trutheluc.ToString(); datdauminigame = false;
        palthatbai.SetActive(true);
    }
    /// <summary>
    /// Hides the wrong-desk flash after one second. Each miss starts its own copy.
    /// </summary>
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1f);
        paneldo.SetActive(false);
    }
    /// <summary>
    /// Applies the reward fields last set by thanhcong or thatbai, so one of them must run first.
    /// It resets the round and leaves through chuyen2.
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
        // At most one level per call, with surplus dropped. Example: 110 + 40 against 140 gives
        // lv+1, maxexp 160, kinhnghiem 0.
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp = gamedata.maxexp + 20;
            gamedata.kinhnghiem = 0;
        }
        ban1.SetActive(false);
        ban2.SetActive(false);
        ban3.SetActive(false);
        banboss.SetActive(false);
        // With timedemnguoc at 0, no round starts until the start button is pressed again.
        timedemnguoc = 0;
        point = 0;
        butquit.SetActive(true);
        butstart.SetActive(true);
        // FindGameObjectsWithTag returns only active objects tagged "bong".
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
            int kinhnghiem = congkinhnghiem * 30 / 100 + congkinhnghiem;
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
        ban1.SetActive(false);
        ban2.SetActive(false);
        ban3.SetActive(false);
        banboss.SetActive(false);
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
    /// <summary>
    /// Win exit. After 1.5 s it closes the minigame and shows bannercoin and coin.
    /// </summary>
    IEnumerator chuyen2()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        bannercoin.SetActive(true);
        coin.SetActive(true);
    }
    /// <summary>
    /// Fail exit. It closes the minigame and reopens sawari with indexcanh 5, so sawari must carry
    /// a sawarictrl component.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 5;
    }
}
