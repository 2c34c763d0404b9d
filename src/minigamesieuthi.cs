/*
 * Runs a timed item-sorting round. butstart2 arms a 4 s countdown, after which Update opens a 30 s
 * round. An F press while luado is set picks up a random item of one of three kinds. An F press
 * while the giam flag of the matching kind is set scores a point, and a mismatch flashes paneldo.
 * luado and the three giam flags are never written in this class. Five points lead to thanhcong
 * and a timeout to thatbai; both only set and show the reward fields. xacnhanthanhcong or
 * xacnhanthatbai then add those rewards to gamedata, reset the round and leave through a delayed
 * scene switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class minigamesieuthi : MonoBehaviour
{
    public AudioSource click;
    public AudioSource hoanthanhaudi;
    public AudioSource sailuahcon;
    /// <summary>
    /// Shared state that the confirm methods add rewards to. dangbuffit1, dangbuffit2 and
    /// dangbuffit3 each add 30% to congnhannhen, congkinhnghiem and tiencong respectively.
    /// </summary>
    public gamedata gamedata;
    public GameObject sawari;
    public GameObject butquit;
    public GameObject bannercoin;
    public GameObject coin;
    public GameObject minigame;
    public Animator palchuyencanh;
    public GameObject thungxop;
    public GameObject kehoaqua;
    public GameObject kebanhkeo;
    public GameObject kenuocngot;
    public Animator anm;
    /// <summary>
    /// Deliveries scored this round. Five wins, and only the confirm methods reset it to 0.
    /// </summary>
    public float point;
    public Text textpoint;
    /// <summary>
    /// True while an item is carried (imanho shown). Pickup requires it false and delivery requires
    /// it true.
    /// </summary>
    bool daluado;
    public GameObject imanho;
    public bool giamhoaqua;
    public bool giambanhkeo;
    public bool giamnuocngot;
    public Sprite[] sphoaqua;
    public Sprite[] spbanhkeo;
    public Sprite[] spnuoc;
    public Image imaitem;
    public bool luado;
    public Text texttime;
    public GameObject panelbatdau;
    /// <summary>
    /// Kind of the carried item, 1 to 3. A delivery scores only when the kind matches the flag
    /// checked: 1 for giamhoaqua, 2 for giambanhkeo, 3 for giamnuocngot.
    /// </summary>
    public float rangdovat;
    /// <summary>
    /// Sprite variant 1 to 4, used as index rangdo-1 into the chosen array, so sphoaqua, spbanhkeo
    /// and spnuoc each need at least four entries.
    /// </summary>
    public float rangdo;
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
    /// <summary>
    /// Pre-round countdown in seconds. A positive value while no round runs is what makes Update
    /// start the next round.
    /// </summary>
    float timedemnguoc;
    public GameObject butstart;
    /// <summary>
    /// Seconds left in the round. It is set to 30 at round start and drained only while
    /// datdauminigame is true.
    /// </summary>
    public float time;
    public Slider sli;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // thungxop follows luado only during a round. Outside a round it keeps its last state
        // until a confirm method hides it.
        if (datdauminigame == true)
        {
            if (luado == true)
            {
                thungxop.SetActive(true);
            }
            else if (luado == false)
            {
                thungxop.SetActive(false);
            }
        }
            // Shelf highlights follow the giam flags only while an item is carried, so with
            // nothing carried they keep their last state.
            if (daluado == true)
        {
                if (giambanhkeo == true)
                {
                    kebanhkeo.SetActive(true);
                }
                else if (giambanhkeo == false)
                {
                    kebanhkeo.SetActive(false);
                }

            if (giamhoaqua == true)
            {
                kehoaqua.SetActive(true);
            }
            else if (giamhoaqua == false)
            {
                kehoaqua.SetActive(false);
            }

            if (giamnuocngot == true)
            {
                kenuocngot.SetActive(true);
            }
            else if (giamnuocngot == false)
            {
                kenuocngot.SetActive(false);
            }
        }
        textpoint.text = "ポイント:" + point.ToString()+"/5";
        // This win check runs before this frame's deliveries below, so a fifth point is acted on
        // in the next frame, and only while time is still above zero.
        if (time > 0 && datdauminigame == true)
        {
            if (point >= 5)
            {
                thanhcong();
            }
            time-= Time.deltaTime;
            // Reaching zero fails the round. datdauminigame is cleared first so later frames skip
            // this block.
            if (time <= 0)
            {
                
                datdauminigame = false;
                thatbai();
            }
        }
        // The three delivery checks are separate ifs on one key press, so every set giam flag is
        // judged. A mismatch plays sailuahcon and flashes paneldo for one second through dooff,
        // and the item stays carried.
        if (giamhoaqua == true && daluado == true && Input.GetKeyDown(KeyCode.F))
        {
            if (rangdovat == 1)
            {
                hoanthanhaudi.Play();
                anm.SetBool("bedo", false);
                point += 1;
                daluado = false;
                imanho.SetActive(false);
            }
            else
            {
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }

        if (giambanhkeo == true && daluado == true && Input.GetKeyDown(KeyCode.F))
        {

            if (rangdovat == 2)
            {
                hoanthanhaudi.Play();
                anm.SetBool("bedo", false);
                point += 1;
                daluado = false;
                imanho.SetActive(false);
            }
            else
            {
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }

        if (giamnuocngot == true && daluado == true && Input.GetKeyDown(KeyCode.F))
        {
            if (rangdovat == 3)
            {
                hoanthanhaudi.Play();
                anm.SetBool("bedo", false);
                point += 1;
                daluado = false;  imanho.SetActive(false);
            } else
            {
                sailuahcon.Play();
                paneldo.SetActive(true);
                StartCoroutine(dooff());
            }
        }
        // GetKeyDown stays true for the whole frame and this block runs after the deliveries. A
        // press that completes a delivery while luado is set therefore also picks up a new item at
        // once.
        if (datdauminigame == true)//click lay do
    {
            if (luado == true)
            {
                if (daluado == false)
                {
                    if (Input.GetKeyDown(KeyCode.F))
                    {
                        click.Play();
                        anm.SetBool("bedo", true);
                         daluado = true;
                        imanho.SetActive(true);
                        // Int overload with exclusive upper bound: rangdovat gets 1, 2 or 3, and
                        // rangdo gets 1 to 4.
                        rangdovat = Random.Range(1, 4);
                        rangdo = Random.Range(1, 5);

                    }
                   
                 // This selection sits inside the daluado == false branch, so it runs on the
                 // pickup frame and also on idle frames, rewriting imaitem from the old values.
                 // Before the first pickup rangdovat is 0 and no sprite is set.
                 if (rangdovat == 1)
                {
                if (rangdo == 1)
                {
                    imaitem.sprite = sphoaqua[0];
                }
                if (rangdo == 2)
                {
                    imaitem.sprite = sphoaqua[1];
                }
                if (rangdo == 3)
                {
                    imaitem.sprite = sphoaqua[2];
                }
                if (rangdo == 4)
                {
                    imaitem.sprite = sphoaqua[3];
                }
            }
               else if (rangdovat == 2)
                {
                if (rangdo == 1)
                {
                    imaitem.sprite = spbanhkeo[0];
                }
                if (rangdo == 2)
                {
                    imaitem.sprite = spbanhkeo[1];
                }
                if (rangdo == 3)
                {
                    imaitem.sprite = spbanhkeo[2];
                }
                if (rangdo == 4)
                {
                    imaitem.sprite = spbanhkeo[3];
                }
            }
                else if (rangdovat == 3)
                {
                if (rangdo == 1)
                {
                    imaitem.sprite = spnuoc[0];
                }
                if (rangdo == 2)
                {
                    imaitem.sprite = spnuoc[1];
                }
                if (rangdo == 3)
                {
                    imaitem.sprite = spnuoc[2];
                }
                if (rangdo == 4)
                {
                    imaitem.sprite = spnuoc[3];
                }
            }
                }
   
            }     

            
        }
        // Truncated, so 29.9 s left shows as 29s.
        texttime.text = ((int) time).ToString()+"s";

        // With timedemnguoc armed at 4, the display reads 3, 2, 1, 0 over about four seconds. Then
        // a 30 s round starts and panelbatdau is hidden.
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
        texttimedemnguoc.text = ((int)timedemnguoc).ToString() ;
        // Slider fill goes from 1 at round start to 0 at timeout; for example, 12 s left gives
        // 0.4.
        sli.value = time / 30;
    }
    /// <summary>
    /// Start handler. Arming timedemnguoc is all Update needs to begin the countdown. Hiding
    /// butstart blocks a second press until a confirm method shows it again.
    /// </summary>
    public void butstart2()
    {
        timedemnguoc = 4;
        butstart.SetActive(false);
    }
    /// <summary>
    /// Ends the round as a win and only shows the payout. It sets the four reward fields a later
    /// confirm call applies and fills textthuong as [0] tiencong, [1] trutheluc, [2] congnhannhen,
    /// [3] congkinhnghiem. Buffs use integer division: 10*30/100 = 3 gives +13, 20 gives +26, 1000
    /// gives +1300.
    /// </summary>
    public void thanhcong()
    {
        datdauminigame = false;
        tiencong =1000;
        trutheluc = 20;
        congkinhnghiem = 20;
        congnhannhen =10;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen * 30 / 100+congnhannhen;
            textthuong[2].text = "+" + nhannhen.ToString();
        } else
        {
            textthuong[2].text = "+" + congnhannhen.ToString();
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem * 30 / 100 + congkinhnghiem;
            textthuong[3].text = "+" + kinhnghiem.ToString();
        } else
        {
            textthuong[3].text = "+" + congkinhnghiem.ToString();
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong * 30 / 100 + tiencong;
            textthuong[0].text ="+"+cong.ToString();
        } else
        {
            textthuong[0].text = "+" + tiencong.ToString();
        }
        textthuong[1].text = "-"+trutheluc.ToString();
        hoanthanh.SetActive(true);
    }
    /// <summary>
    /// Applies whichever reward fields thanhcong or thatbai last set, so one of them must run
    /// first. It differs from xacnhanthanhcong only in leaving through chuyen to sawari instead of
    /// through chuyen2.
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
        // At most one level per call, and any surplus is dropped. Example: 95 + 20 against maxexp
        // 100 gives lv+1, maxexp 120, kinhnghiem 0.
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp = gamedata.maxexp + 20;
            gamedata.kinhnghiem = 0;
        }
        butquit.SetActive(true);
        butstart.SetActive(true);
        // Clearing timedemnguoc keeps Update from starting a round until the start button is
        // pressed again.
        point = 0;
        timedemnguoc = 0;
        kehoaqua.SetActive(false);
        kenuocngot.SetActive(false);
        kebanhkeo.SetActive(false);
        thungxop.SetActive(false);
        // The transition animation starts now, while the scene switch waits 1.5 s inside the
        // coroutine.
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
    }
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
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp = gamedata.maxexp + 20;
            gamedata.kinhnghiem = 0;
        }
        butquit.SetActive(true);
        butstart.SetActive(true);
        point = 0;
        timedemnguoc = 0;
        kehoaqua.SetActive(false);
        kenuocngot.SetActive(false);
        kebanhkeo.SetActive(false);
        thungxop.SetActive(false);
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// Timeout handler. It drops any carried item and resets the animator, then sets and shows the
    /// fail payout of 500/20/10/5 in texttru (same index order as textthuong). Buffed amounts are
    /// 650, 13 and 6, since 5*30/100 truncates to 1.
    /// </summary>
    public void thatbai()
    {
        daluado = false;
        datdauminigame = false;
        imanho.SetActive(false);
        anm.SetBool("bedo", false);
        tiencong = 500;
        trutheluc = 20;
        congkinhnghiem = 10;
        congnhannhen = 5;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen =congnhannhen * 30 / 100 + congnhannhen;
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
        texttru[1].text = "-" + trutheluc.ToString();     
        palthatbai.SetActive(true);
    }
    /// <summary>
    /// Hides the wrong-shelf flash after one second. Each miss starts its own copy, and the first
    /// to finish hides the panel.
    /// </summary>
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1f);
        paneldo.SetActive(false);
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
    /// Fail exit. It closes the minigame and reopens sawari with indexcanh 1, so sawari must carry
    /// a sawarictrl component.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 1;
    }
}
