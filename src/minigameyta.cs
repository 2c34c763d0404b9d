/*
 * Runs a three-level timing minigame in which a slider bar sweeps back and forth between 0 and
 * 100, and each tap must land near its centre. butstart2 arms a countdown that Update runs down,
 * and batd then starts play with three hearts. click either advances a level through next or costs
 * a heart. Clearing level 3 or losing every heart sets the reward fields and fills a result panel;
 * the matching confirm method then pays them into gamedata, resets the round and switches to
 * another scene object. The fields stop, chaylen and datdauminigame are shared by Update, click
 * and the coroutines, and together they gate input and bar motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class minigameyta : MonoBehaviour
{

     public AudioSource clickaudi,hoanthanhaudi, thatbaiaudi;
     public gamedata gamedata;
    public GameObject sawari,butquit,bannercoin,coin,minigame;
     public Animator palchuyencanh;
     public GameObject pallv;
     public Text textlv, textlv2;
     public GameObject hoanthanh, palthatbai;
     /// <summary>
     /// These reward and cost fields are written by click on failure and by next on success. The
     /// confirm methods read them, so one of those paths must run before either confirm method.
     /// </summary>
     public int tiencong, trutheluc, congnhannhen, congkinhnghiem;
     public Text[] textthuong, texttru;
     public GameObject[] traitim;
     public float tim;
     public GameObject panelbatdau, paneldo;
    public Text texttimedemnguoc;
     float timedemnguoc;
     public GameObject butstart;
     public Animator tay,tay2,kimtiem;
     bool stop;
     public float lv;
     /// <summary>
     /// Sweep direction: false moves indexbar up towards 100, true moves it down towards 0.
     /// </summary>
     bool chaylen;
     public bool datdauminigame;
     public Slider bar;
     /// <summary>
     /// indexbar is the bar position on a 0 to 100 scale. speed is in units per second and is
     /// chosen from lv on every frame.
     /// </summary>
     public float indexbar, speed;
     
        
    // Start is called before the first frame update
    void Start()
    {
        
        lv = 1;
     
        
    }

    // Update is called once per frame
    void Update()
    {
        textlv2.text = "レベル:"+lv.ToString()+"/3";
        textlv.text = "レベル:"+lv.ToString()+"/3";
        
        // These are exact float comparisons, so the hearts change only when tim is a whole number
        // from 0 to 3.
        if(tim == 3)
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
        if(tim == 1)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
        if(tim == 0)
        {
            traitim[0].SetActive(false);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
        
        if(!datdauminigame)
        {
            // Once timedemnguoc reaches zero or below, the outer check fails, so batd starts only
            // once for each butstart2.
            if(timedemnguoc >0){
                timedemnguoc -= Time.deltaTime;
            if(timedemnguoc <= 0)
            {
                pallv.SetActive(true);
                StartCoroutine(batd());
                panelbatdau.SetActive(false);
            }}
           
        }
        // The cast truncates, so 3.7 seconds shows as 3.
        texttimedemnguoc.text = ((int)timedemnguoc).ToString();
        
        if(lv == 0)
        {
            speed = 50;
        }
         if(lv == 1)
        {
            // At level 1 the bar covers 100 units in 1.25 seconds (100/80), so the 10-unit hit
            // window is open for about 0.125 seconds per pass. At level 3 (speed 120) that drops
            // to about 0.083 seconds.
            speed = 80;
        }
        if(lv == 2)
        {
            speed = 100;
        }
        if(lv == 3)
        {
            speed = 120;
        }

        // Dividing by 100 maps the 0 to 100 position onto the slider value.
        bar.value = indexbar/100;
        if(datdauminigame)
        {
            if(stop == false)
            {
                if(!chaylen)
            {
                indexbar += Time.deltaTime * speed;
                // A frame can carry indexbar slightly past 100, or below 0, before the direction
                // flips, because the ends are not clamped.
                if(indexbar >=100)
                {
                    
                    chaylen= true;
                    
                }
            }
            if(chaylen == true)
                 {
                indexbar -= Time.deltaTime* speed;
                    if (indexbar <= 0)
                {
                    chaylen = false; 
                }
            }
            }
            
            
        }
            
              
        
        

    }
     public void click()
    {
        if(datdauminigame == true && stop == false)
        {
            clickaudi.Play();
        stop = true;
        // The hit window is 45 to 55 on the 0 to 100 bar scale, so the centre tenth. The bar
        // freezes on any tap, and taps are ignored, until next or dooff clears stop.
        if(indexbar >= 45 && indexbar <= 55)
        {
            kimtiem.SetBool("choc", true);
           
           
            StartCoroutine(next());


        }
        else{
            thatbaiaudi.Play();
            // Every miss costs a heart, including the one that ends the round.
            tim--;
            if(tim <=0)
            {
                tiencong =6500;
                trutheluc = 45;
                congkinhnghiem = 35;
                congnhannhen = 30;
                // A buff adds 30 percent using integer division: 30 becomes 30*30/100 + 30 = 39,
                // 35 becomes 45 and 6500 becomes 8450. xacnhanthatbai later pays these same values
                // by the same formula.
                if(gamedata.dangbuffit1 == 1)
        {

            int nhannhen = congnhannhen *30/100 + congnhannhen;
            texttru[2].text = "+" + nhannhen.ToString();
        }
        else
        {
            
        texttru[2].text = "+" + congnhannhen.ToString();

        }
        if(gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem *30/100 + congkinhnghiem;
            texttru[3].text = "+" + kinhnghiem.ToString();
        }
        else
        {
            
        texttru[3].text = "+" + congkinhnghiem.ToString();

        }
        if(gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong *30/100 + tiencong;
            texttru[0].text = "+" + cong.ToString();
        }
        else
        {
            
        texttru[0].text = "+" + tiencong.ToString();

        }
        texttru[1].text = "-" + trutheluc.ToString();
              // Ending play here blocks further taps. dooff still clears stop, but click also
              // requires datdauminigame.
              datdauminigame = false;
                palthatbai.SetActive(true);
            }
            
            // This runs on every miss, the final one included, and shows paneldo for one second.
            paneldo.SetActive(true);
            StartCoroutine(dooff());
            tay.SetTrigger("rung");
            tay2.SetTrigger("rung");
        }
        }
    }
    public void butstart2()
    {
        // Hiding butstart keeps the countdown from being re-armed while it runs.
        timedemnguoc = 4;
        butstart.SetActive(false);
    }
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1);
        paneldo.SetActive(false);
        stop = false;
    }
    IEnumerator next()
    {
        // stop stays true through both waits, so the bar stays frozen and taps are ignored until
        // the next level begins.
        yield return new WaitForSeconds(1.5f);
        hoanthanhaudi.Play();
        if(lv < 3)
        {
            lv+=1;
            // If the hit came on a downward sweep, chaylen is still true, so the bar dips just
            // below 0 for one frame before it turns upward.
            indexbar = 0;
            
            pallv.SetActive(true);
            yield return new WaitForSeconds(2);
            pallv.SetActive(false);
            stop = false;
            kimtiem.SetBool("choc", false);
            kimtiem.SetBool("batdau", true);

        }
        else{
            // Clearing level 3 sets the larger rewards. With buffs, 13000 shows as 16900, 70 as 91
            // and 60 as 78. choc stays set until a confirm method clears it.
            datdauminigame = false;
           tiencong =13000;
                trutheluc = 45;
                congkinhnghiem = 70;
                congnhannhen = 60;
                if(gamedata.dangbuffit1 == 1)
        {

            int nhannhen = congnhannhen *30/100 + congnhannhen;
            textthuong[2].text = "+" + nhannhen.ToString();
        }
        else
        {
            
        textthuong[2].text = "+" + congnhannhen.ToString();

        }
        if(gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem *30/100 + congkinhnghiem;
            textthuong[3].text = "+" + kinhnghiem.ToString();
        }
        else
        {
            
        textthuong[3].text = "+" + congkinhnghiem.ToString();

        }
        if(gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong *30/100 + tiencong;
            textthuong[0].text = "+" + cong.ToString();
        }
        else
        {
            
        textthuong[0].text = "+" + tiencong.ToString();

        }
        textthuong[1].text = "-" + trutheluc.ToString();
            hoanthanh.SetActive(true);
        }
    }
    IEnumerator batd()
    {
        yield return new WaitForSeconds(1f);
        
        tim = 3;
         kimtiem.SetBool("batdau", true);
            datdauminigame = true;
            pallv.SetActive(false);
    }
    /// <summary>
    /// This is called from the success panel. It spends trutheluc and pays the three rewards using
    /// the same 30 percent buff rule that the panel showed.
    /// </summary>
    public void xacnhanthanhcong()
    {
       gamedata.theluc -= trutheluc;
        if(gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen *30/100 + congnhannhen;
            gamedata.donhanhnhen+=nhannhen;
        }
        else
        {
            
        gamedata.donhanhnhen+=congnhannhen;

        }
        if(gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem *30/100 + congkinhnghiem;
            gamedata.kinhnghiem +=kinhnghiem;
        }
        else
        {
            
        gamedata.kinhnghiem +=congkinhnghiem;

        }
        if(gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong *30/100 + tiencong;
            gamedata.tien+=cong;
        }
        else
        {
            
        gamedata.tien+=tiencong;

        }
        // Levelling up discards surplus experience: with maxexp 100 and kinhnghiem 110,
        // gamedata.lv rises by one, maxexp becomes 120 and kinhnghiem becomes 0. Only one level is
        // gained per call.
        if(gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv++;
            gamedata.maxexp+=20;
            gamedata.kinhnghiem = 0;
        }
        // Resetting these lets butstart begin a fresh run at level 1 with three hearts.
        stop= false;
        kimtiem.SetBool("choc", false);
        indexbar = 0;
        lv = 1;
        tim = 3;
        timedemnguoc = 0f;
        butquit.SetActive(true);
        butstart.SetActive(true);
        // The transition trigger plays while chuyen2 waits 1.5 seconds before it swaps the
        // objects.
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// This does the same payout and reset as xacnhanthanhcong, but with the failure reward values,
    /// and it goes to sawari instead of the coin screen.
    /// </summary>
    public void xacnhanthatbai()
    {
        if(gamedata.dangbuffit1 == 1)
        {
            int nhannhen = congnhannhen *30/100 + congnhannhen;
            gamedata.donhanhnhen+=nhannhen;
        }
        else
        {
            
        gamedata.donhanhnhen+=congnhannhen;

        }
        if(gamedata.dangbuffit2 == 1)
        {
            int kinhnghiem = congkinhnghiem *30/100 + congkinhnghiem;
            gamedata.kinhnghiem +=kinhnghiem;
        }
        else
        {
            
        gamedata.kinhnghiem +=congkinhnghiem;

        }
        if(gamedata.dangbuffit3 == 1)
        {
            int cong = tiencong *30/100 + tiencong;
            gamedata.tien+=cong;
        }
        else
        {
            
        gamedata.tien+=tiencong;

        }
         gamedata.theluc -= trutheluc;
        if(gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv++;
            gamedata.maxexp+=20;
            gamedata.kinhnghiem = 0;
        }
        stop= false;
        kimtiem.SetBool("choc", false);
        indexbar = 0;
        lv = 1;
        tim = 3;
        timedemnguoc = 0f;
        butquit.SetActive(true);
        butstart.SetActive(true);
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
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        // Only this path clears batdau; chuyen2 leaves it set.
        kimtiem.SetBool("batdau", false);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 3;
    }
}
