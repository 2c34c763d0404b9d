/*
 * Runs a timed minigame. A countdown started by butstart2 leads into a 30-second round, during
 * which one ring prefab is spawned on the Canvas each second. The round succeeds at 10 points and
 * fails when time runs out or the hearts reach zero. Other objects write the static fields point,
 * tim, miss, chuan and indextay, and Update reads them every frame. Either ending fills the reward
 * fields and shows them on a result panel. xacnhan or xacnhankhoanthanh later add those rewards to
 * gamedata and switch to another scene object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class minimassagegame : MonoBehaviour
{
    public GameObject sawari;
    public Animator palchuyencanh;
    public GameObject bannercoin;
    public GameObject coin;

    public GameObject minigame;
    public GameObject butquit;
    /// <summary>
    /// Selects which of the four hand objects is shown while chuan is set. Only the values 1 to 4
    /// do anything.
    /// </summary>
    public static float indextay;
    public Animator[] anmtay;
    public GameObject palthatbai;
    public Text[] textthuong;
    public Text[] texttru;
    public gamedata gamedata;
    /// <summary>
    /// tiencong, trutheluc, congnhannhen and congkinhnghiem hold the values from the last finished
    /// round. Until a round ends they keep their inspector values, so the confirm methods apply
    /// whatever was last written here.
    /// </summary>
    public int tiencong;
    public int trutheluc;
    public int congnhannhen;
    public int congkinhnghiem;
    public GameObject hoanthanh;
    public Animator anmbody;
    public GameObject panelbatdau;
    public GameObject butstart;
    public bool datdauminigame;
    /// <summary>
    /// Pre-round countdown in seconds. It stays zero until butstart2 sets it, and Update counts it
    /// down only while no round is running.
    /// </summary>
    private float timedemnguoc;
    public Text texttimedemnguoc;

    /// <summary>
    /// Static, so these flags, like point and tim, are shared by all instances and can be set as
    /// minimassagegame.miss without a reference.
    /// </summary>
    public static bool miss;
    public static bool chuan;
    public GameObject paneldo;
    public GameObject[] taygb;
    public Transform trand;
    public GameObject[] vong;
    public float rand;
    public Text texttime;
    public Text textpoint;
    public GameObject[] traitim;
    /// <summary>
    /// Remaining hearts. The values 3 to 0 set how many traitim icons are shown.
    /// </summary>
    public static float tim;
    public float time;
    public static float point;
    /// <summary>
    /// Seconds until the next ring spawns. It is reset to 1 after each spawn.
    /// </summary>
    public float delayxuathien;
    /// <summary>
    /// Every object with this tag is destroyed when a round ends.
    /// </summary>
    public string targetTag = "Enemy";

    void Start()
    {
        tim = 3;
        delayxuathien = 1;

    }

    // Update is called once per frame
    void Update()
    {
        // Example: butstart2 sets the countdown to 4, so the label shows 3, 2, 1 and 0 as the
        // value is truncated. About four seconds later the round begins with three hearts and 30
        // seconds.
        if(datdauminigame == false && timedemnguoc >0)
        {
            timedemnguoc -= Time.deltaTime;
            if(timedemnguoc <= 0)
            {
                tim = 3;
                time = 30;
                datdauminigame = true;
                panelbatdau.SetActive(false);
            }
        }
        if (datdauminigame == true)
        {
            // The round clock runs only while at least one heart remains. With zero hearts, dooff
            // handles the failure instead.
            if(tim> 0)
            {
                time -= Time.deltaTime;
            }
            // Timeout failure stores tiencong 2750, trutheluc 35, congkinhnghiem 25 and
            // congnhannhen 20. It writes them to texttru slots 0 to 3 as tiencong, minus
            // trutheluc, congnhannhen and congkinhnghiem.
            if(point < 10 && time <= 0)
            {
                tiencong = 2750;
                trutheluc = 35;
                congkinhnghiem = 25;
                congnhannhen = 20;
                if (gamedata.dangbuffit1 == 1)
                {
                    // Each active dangbuffit flag adds 30 percent using integer arithmetic. For
                    // example, 20 becomes 20*30/100 + 20 = 26, 25 becomes 7 + 25 = 32, and 2750
                    // becomes 3575.
                    int nhannhen = (congnhannhen * 30 / 100) + congnhannhen;
                    texttru[2].text = "+" + nhannhen.ToString();
                }
                else
                {
                    texttru[2].text = "+" + congnhannhen.ToString();
                }
                if (gamedata.dangbuffit2 == 1)
                {
                    int kinhnghiem = (congkinhnghiem * 30 / 100) + congkinhnghiem;
                    texttru[3].text = "+" + kinhnghiem.ToString();
                }
                else
                {
                    texttru[3].text = "+" + congkinhnghiem.ToString();
                }
                if (gamedata.dangbuffit3 == 1)
                {
                    int cong = (tiencong * 30 / 100) + tiencong;
                    texttru[0].text = "+" + cong.ToString();
                }
                else
                {
                    texttru[0].text = "+" + tiencong.ToString();
                }
                texttru[1].text = "-" + trutheluc.ToString();
                // Destroying the tagged objects and setting datdauminigame to false stops both
                // spawning and the clock. point goes back to 0 for the next round.
                GameObject[] enemies = GameObject.FindGameObjectsWithTag(targetTag);
                foreach (GameObject enemy in enemies)
                {
                    Destroy(enemy);
                }
                datdauminigame = false;
                point = 0;
                palthatbai.SetActive(true);
            }
        }
        // The countdown is shown truncated toward zero, so 3.7 seconds displays as 3. The label
        // stays at 0 once the countdown has run out.
        texttimedemnguoc.text = ((int)timedemnguoc).ToString();
        // While miss is true, the body's "rung" trigger fires, paneldo is shown and dooff is
        // started. dooff clears miss after one second.
        if (miss == true)
        {
            anmbody.SetTrigger("rung");
            paneldo.SetActive(true);
            StartCoroutine(dooff());
        }
        if(chuan == true)
        {
            // Example: indextay 3 shows only taygb[2] and fires "bop" on anmtay[2]. chuan is not
            // cleared here, so the trigger is set again on every frame it stays true.
            if(indextay == 1)
            {
                taygb[0].SetActive(true);
                taygb[1].SetActive(false);
                taygb[2].SetActive(false);
                taygb[3].SetActive(false);
                anmtay[0].SetTrigger("bop");
            }
            if (indextay == 2)
            {
                taygb[0].SetActive(false);
                taygb[1].SetActive(true);
                taygb[2].SetActive(false);
                taygb[3].SetActive(false);
                anmtay[1].SetTrigger("bop");
            }
            if (indextay == 3)
            {
                taygb[0].SetActive(false);
                taygb[1].SetActive(false);
                taygb[2].SetActive(true);
                taygb[3].SetActive(false);
                anmtay[2].SetTrigger("bop");
            }
            if (indextay == 4)
            {
                taygb[0].SetActive(false);
                taygb[1].SetActive(false);
                taygb[2].SetActive(false);
                taygb[3].SetActive(true);
                anmtay[3].SetTrigger("bop");
            }
        }
        if(datdauminigame == true)
        {
            if (delayxuathien > 0)
            {
                delayxuathien -= Time.deltaTime;
                if (delayxuathien <= 0)
                {
                    // The int overload of Random.Range excludes its maximum, so x falls in -700 to
                    // 699 and y in -400 to 399.
                    float x = Random.Range(-700, 700);
                    float y = Random.Range(-400, 400);
                    trand.transform.position = new Vector2(x, y);
                    // rand is an integer from 1 to 4, so vong[0] spawns three times in four and
                    // vong[1] once in four.
                    rand = Random.Range(1, 5);
                    if(rand == 1 || rand == 2 || rand == 3)
                    {

                        GameObject heart = Instantiate(vong[0], trand.transform.position, Quaternion.identity);
                        // Passing false to SetParent keeps the spawn coordinates as local values.
                        // The position is therefore read relative to the object tagged Canvas, not
                        // in world space.
                        heart.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
                    }
                    if (rand == 4)
                    {
                        GameObject heart = Instantiate(vong[1], trand.transform.position, Quaternion.identity);
                        heart.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
                    }
                    delayxuathien = 1;
                }
            }
            // Success stores tiencong 5500, congkinhnghiem 50 and congnhannhen 40, with the same
            // trutheluc of 35. It writes them to textthuong, ends the round and shows hoanthanh.
            // With buffs, 5500 becomes 7150, 50 becomes 65 and 40 becomes 52.
            if(point >= 10)
            {
                tiencong = 5500;
                trutheluc = 35;
                congkinhnghiem = 50;
                congnhannhen = 40;
                if (gamedata.dangbuffit1 == 1)
                {
                    int nhannhen = (congnhannhen * 30 / 100) + congnhannhen;
                    textthuong[2].text = "+" + nhannhen.ToString();
                }
                else
                {
                    textthuong[2].text = "+" + congnhannhen.ToString();
                }
                if (gamedata.dangbuffit2 == 1)
                {
                    int kinhnghiem = (congkinhnghiem * 30 / 100) + congkinhnghiem;
                    textthuong[3].text =  "+" + kinhnghiem.ToString();
                }
                else
                {
                    textthuong[3].text = "+" + congkinhnghiem.ToString();
                }
                if (gamedata.dangbuffit3 == 1)
                {
                    int cong = (tiencong * 30 / 100) + tiencong;
                    textthuong[0].text = "+" + cong.ToString();
                }
                else
                {
                    textthuong[0].text = "+" + tiencong.ToString();
                }
                textthuong[1].text = "-" + trutheluc.ToString();
                GameObject[] enemies = GameObject.FindGameObjectsWithTag(targetTag);
                foreach (GameObject enemy in enemies)
                {
                    Destroy(enemy);
                }
                datdauminigame = false;
                point = 0;
                hoanthanh.SetActive(true);
            }
        }
        // time is cast to int, so 12.8 remaining seconds reads as 12. point is shown against a
        // target of 10.
        texttime.text = "時間: " + (int)time + "秒";
        textpoint.text = "ポイント: " + point.ToString() + "/10";
        // Only the exact values 3, 2, 1 and 0 update the heart icons. Any other value leaves them
        // as they were.
        if (tim == 3)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(true);
            traitim[2].SetActive(true);
        }
        if(tim == 2)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(true);
            traitim[2].SetActive(false);
        }
        if (tim == 1)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
        if (tim == 0)
        {
            traitim[0].SetActive(false);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
    }
    /// <summary>
    /// Waits one second after a miss, then clears miss and hides paneldo. If no hearts remain by
    /// then, it ends the round as a failure, with the same rewards and panel as the timeout path.
    /// </summary>
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1f);
        miss = false;
        paneldo.SetActive(false);
        if (tim <= 0)
        {
            tiencong = 2750;
            trutheluc = 35;
            congkinhnghiem = 25;
            congnhannhen = 20;
            if (gamedata.dangbuffit1 == 1)
            {
                int nhannhen = (congnhannhen * 30 / 100) + congnhannhen;
                texttru[2].text = "+" + nhannhen.ToString();
            }
            else
            {
                texttru[2].text = "+" + congnhannhen.ToString();
            }
            if (gamedata.dangbuffit2 == 1)
            {
                int kinhnghiem = (congkinhnghiem * 30 / 100) + congkinhnghiem;
                texttru[3].text = "+" + kinhnghiem.ToString();
            }
            else
            {
                texttru[3].text = "+" + congkinhnghiem.ToString();
            }
            if (gamedata.dangbuffit3 == 1)
            {
                int cong = (tiencong * 30 / 100) + tiencong;
                texttru[0].text = "+" + cong.ToString();
            }
            else
            {
                texttru[0].text = "+" + tiencong.ToString();
            }
            texttru[1].text = "-" + trutheluc.ToString();
            GameObject[] enemies = GameObject.FindGameObjectsWithTag(targetTag);
            foreach (GameObject enemy in enemies)
            {
                Destroy(enemy);
            }
            datdauminigame = false;
            point = 0;
            palthatbai.SetActive(true);
        }
    }
    /// <summary>
    /// Starts the pre-round countdown at 4 seconds and hides the start button. Update runs
    /// everything after that.
    /// </summary>
    public void butstart2()
    {
        timedemnguoc = 4;
        butstart.SetActive(false);
    }
    /// <summary>
    /// Adds the stored rewards to gamedata, with 30 percent extra wherever the matching dangbuffit
    /// flag is 1. It subtracts trutheluc from theluc, then switches to bannercoin and coin after
    /// 1.5 seconds. The start and quit buttons are shown again for the next round.
    /// </summary>
    public void xacnhan()
    {

        
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
        butstart.SetActive(true);
        butquit.SetActive(true);
        if(gamedata.dangbuffit1 == 1)
        {
            int nhannhen = (congnhannhen * 30 / 100) + congnhannhen;
            gamedata.donhanhnhen += nhannhen;
        }
        else
        {
            gamedata.donhanhnhen += congnhannhen;
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = (congkinhnghiem * 30 / 100) + congkinhnghiem;
            gamedata.kinhnghiem += kinhnghiem;
        }
        else
        {
            gamedata.kinhnghiem += congkinhnghiem;
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = (tiencong * 30 / 100) + tiencong;
            gamedata.tien += cong;
        }
        else
        {
            gamedata.tien += tiencong;
        }
        gamedata.theluc -= trutheluc;
        // A level-up sets kinhnghiem to 0 rather than carrying the excess. Example: at maxexp 100,
        // kinhnghiem 90 plus 32 gives 122, so lv rises by one, maxexp becomes 120 and kinhnghiem
        // becomes 0. At most one level is gained per call.
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv++;
            gamedata.maxexp += 20;
            gamedata.kinhnghiem = 0;
        }
    }
    /// <summary>
    /// Applies the same rewards as xacnhan, but switches to sawari instead of the coin banner.
    /// </summary>
    public void xacnhankhoanthanh()
    {
        butstart.SetActive(true);
        butquit.SetActive(true);
        gamedata.theluc -= trutheluc;
        if (gamedata.dangbuffit1 == 1)
        {
            int nhannhen = (congnhannhen * 30 / 100) + congnhannhen;
            gamedata.donhanhnhen += nhannhen;
        }
        else
        {
            gamedata.donhanhnhen += congnhannhen;
        }
        if (gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = (congkinhnghiem * 30 / 100) + congkinhnghiem;
            gamedata.kinhnghiem += kinhnghiem;
        }
        else
        {
            gamedata.kinhnghiem += congkinhnghiem;
        }
        if (gamedata.dangbuffit3 == 1)
        {
            int cong = (tiencong * 30 / 100) + tiencong;
            gamedata.tien += cong;
        }
        else
        {
            gamedata.tien += tiencong;
        }
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv++;
            gamedata.maxexp += 20;
            gamedata.kinhnghiem = 0;
        }
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
    }
    /// <summary>
    /// Runs 1.5 seconds after the chuyencanh trigger, then hides minigame and shows bannercoin and
    /// coin.
    /// </summary>
    IEnumerator chuyen2()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        bannercoin.SetActive(true);
        coin.SetActive(true);
    
    }
    /// <summary>
    /// Uses the same delay, then hides minigame, shows sawari and sets indexcanh to 2 on its
    /// sawarictrl. sawari must carry a sawarictrl component, or GetComponent returns null here.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 2;
    }
}
