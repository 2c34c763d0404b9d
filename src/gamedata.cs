/*
 * Keeps the player's stats, money, debt countdown, running buffs and in-game clock, advances them
 * on real-time timers in Update, and redraws every bound label, slider and colour from them each
 * frame. Start either loads a save, when the static daluu is 1, or sets new-game defaults. The
 * sleep and debt-dialogue methods change the same fields through delayed coroutines, and saveclick
 * and load copy them to and from PlayerPrefs under keys named after each field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gamedata : MonoBehaviour
{
    public Button butdienthoai;
    public GameObject bannermodau;  
    /// <summary>
    /// Static, so it keeps its value across scene loads within one run; in this class only
    /// saveclick sets it, and Start reads it to choose between load and the defaults.
    /// </summary>
    public static int daluu;
    public GameObject savethanhgcong;
    public Text textdunomoiw;
    public GameObject slepbanner;
    public GameObject panl;
    public audioctrl audioctrl;
    public GameObject bannerdatrahetno;
    public int tienlai;
    /// <summary>
    /// Seconds gathered toward the next stamina point; it only grows while fullness is above 60, so
    /// partial progress is kept when fullness drops.
    /// </summary>
    public float indexcongtheluc;
    /// <summary>
    /// Seconds gathered toward the next fullness loss, reset to 0 at each 10-second step.
    /// </summary>
    public float indextrunonoe;
    public GameObject bannermodua;
    public GameObject coin;
    public GameObject bannercoin;
    public GameObject butmain;
    public GameObject buttrove;
    public GameObject swari;
    public sawarictrl sawarictrl;
    public GameObject[] textnoichuyen;
    /// <summary>
    /// Step of the debt dialogue, 0 or 1; nextnoichuyen advances it and wraps it back to 0.
    /// </summary>
    float indexnoichuyen;
     public GameObject tetnoichuyenvoinganhang;
    
    public GameObject mapduongpho;
    public GameObject boynganhang;
    public Animator palsleep;
    public Animator palchuyencanh;

     public GameObject[] gbslider;
    public float maxhnagiot1;
    public float maxhnagiot2;
    public float maxhnagiot3;
    /// <summary>
    /// Seconds left on each of the three buffs; Update counts one down only while its dangbuffit
    /// flag is 1, and the matching slider shows it over 600.
    /// </summary>
    public float hangioit1;
    public float hangioit2;
    public float hangioit3;
    public Slider[] sli;
    public GameObject[] textbuffitem;
    public GameObject[] imabuffitem;

    [Space]
    [Header("AllDama")]
    
    public int damoHc1;
    public int damoHc2;
    public int damoHc3;
    public int damoHc4;
    public int damoHc5;
    public int damoHc6;
    public int damoHc7;
    public int damoHc8;
    public int damoHc9;
    public int damoHc10;
     public int damoHc11;
    /// <summary>
    /// 1 marks the matching buff as running; Update clears it when that buff's time reaches zero.
    /// </summary>
    public int dangbuffit1;
    public int dangbuffit2;
    public int dangbuffit3;

    public int sl1;
    public int sl2;
    public int sl3;
    public int sl4;
    public int sl5;
    public int sl6;
    public int sl7;
    public int sl8;
    public int sl9;


    public GameObject[] girl;
    public Text texttinhthan;
    public Text textnone;
    public Text texttrangthai;
    /// <summary>
    /// 0 shows the tired label, 1 normal and 2 energetic; any other value leaves the label as it
    /// was.
    /// </summary>
    public int trangthai;
     public Text textexp;
     public Text textlv;
     /// <summary>
     /// Real seconds gathered toward the next in-game minute.
     /// </summary>
     float indexphutchay;
     
    public Slider sliexp;
     /// <summary>
     /// Weekday from 1 to 7, shown in Update as Monday through Sunday.
     /// </summary>
     int indexthu;
    public Text textthu;
    public Text textgio;
    public Text textsotienno;
    public Text textsongayconlaitrano;
    public Text texttien;
    public Text texttheluc;
    public Text textdonhanhnhen;
    
    public int donone;
    public int dotinhthan;
      float gio;
      float phut;
      public int sotienno;
      public int songayconlaitrano;
    public int tien;
    public int lv;
    public float kinhnghiem;
    public int theluc;
    public int donhanhnhen;
    public float maxexp;
    void Start()
    {
       if(daluu == 1){
            bannermodau.SetActive(false);
            // load restores only the keys saveclick writes, the clock, weekday and maxexp among them.
            load();
       }else{
            // New game: full stamina and fullness, Monday at 7:30, three days on the debt
            // countdown, 30000 money and no debt.
            lv = 0;
            bannermodau.SetActive(true);
            theluc = 100;
            donone = 100;
            dotinhthan = 50;
            trangthai = 1;
            indexthu = 1;
            songayconlaitrano = 3;
            maxexp = 100;
            tien = 30000;
            gio = 7;
            phut = 30;
            sotienno = 0;
            donhanhnhen = 20;
       }
       
    }

    // Update is called once per frame
    void Update()
    {
            // The debt button only works while some debt is owed; zero or negative debt disables
            // it.
            if(sotienno <= 0){
                butdienthoai.interactable = false;
            }else{
                butdienthoai.interactable = true;
            }
        textdunomoiw.text =  "新しい未払い残高:" + sotienno.ToString();
    // Because the timer is reset to 0 once it reaches 10, fullness drops by 1 about every 10
    // seconds of play and never goes below 0.
    if(indextrunonoe < 10){
        indextrunonoe += Time.deltaTime;
        if(indextrunonoe >= 10){
            if(donone > 0){
                donone -= 1;
            }
            indextrunonoe = 0;
        }
    }

    // Stamina regenerates 1 point per 5 seconds only while fullness is above 60, capped at 100;
    // for example, from 95 it reaches 100 after about 25 seconds.
    if(donone > 60 && indexcongtheluc < 5){
        indexcongtheluc += Time.deltaTime;
        if(indexcongtheluc >= 5){
            if(theluc < 100){
                theluc += 1;
            }
            if(theluc >= 100){
                theluc = 100;
            }
            indexcongtheluc = 0;
        }
    }           

    if(songayconlaitrano>0){
        textsongayconlaitrano.color = new Color(0.5f,0.3f,0.3f,1);
    }else{
        textsongayconlaitrano.color = Color.red;
    }
    // When the countdown hits 0 on the street map with bannermodua closed, the navigation buttons
    // are hidden and the bank character and dialogue are forced on, showing the line picked by
    // indexnoichuyen; this repeats every frame until nextnoichuyen sets the countdown back to 3.
    if(songayconlaitrano == 0 && mapduongpho.activeSelf == true && bannermodua.activeSelf == false){
        butmain.SetActive(false);
        buttrove.SetActive(false);
        boynganhang.SetActive(true);
        tetnoichuyenvoinganhang.SetActive(true);
        if(indexnoichuyen == 0){
            textnoichuyen[0].SetActive(true);
            textnoichuyen[1].SetActive(false);
        }
         if(indexnoichuyen == 1){
            textnoichuyen[0].SetActive(false);
            textnoichuyen[1].SetActive(true);
        }
    }
        // Each slider shows remaining seconds over 600, so 300 seconds left gives 0.5.
        sli[0].value = hangioit1/600;
        sli[1].value = hangioit2/600;
        sli[2].value = hangioit3/600;

        // A buff's slider row stays visible while any time remains, whether or not that buff is
        // running.
        if(hangioit1 >0){
            gbslider[0].SetActive(true);
        }else{
            gbslider[0].SetActive(false);
        }
        if(hangioit2 >0){
            gbslider[1].SetActive(true);
        }else{
            gbslider[1].SetActive(false);
        }
        if(hangioit3 >0){
            gbslider[2].SetActive(true);
        }else{
            gbslider[2].SetActive(false);
        }

        // While a buff runs, its time falls by frame time; on reaching zero the flag is cleared,
        // yet the two lines after the inner block still show the image for that frame, and the
        // else branch switches to the text on the next frame.
        if(dangbuffit1 == 1){
            if(hangioit1>0){
            hangioit1 -= Time.deltaTime;
            if(hangioit1 <= 0){
                dangbuffit1 = 0;
                textbuffitem[0].SetActive(true);
                imabuffitem[0].SetActive(false);
            }
            }
            textbuffitem[0].SetActive(false);
            imabuffitem[0].SetActive(true);
        }else{
            textbuffitem[0].SetActive(true);
            imabuffitem[0].SetActive(false);
        }

        // Same countdown and swap as the first buff, applied to the second and then the third.
        if(dangbuffit2 == 1){
            if(hangioit2>0){
            hangioit2 -= Time.deltaTime;
            if(hangioit2 <= 0){
                dangbuffit2 = 0;
                textbuffitem[1].SetActive(true);
                imabuffitem[1].SetActive(false);
            }
            }
            textbuffitem[1].SetActive(false);
            imabuffitem[1].SetActive(true);
        }else{
            textbuffitem[1].SetActive(true);
            imabuffitem[1].SetActive(false);
        }

        if(dangbuffit3 == 1){
            if(hangioit3>0){
            hangioit3 -= Time.deltaTime;
            if(hangioit3 <= 0){
                dangbuffit3 = 0;
                textbuffitem[2].SetActive(true);
                imabuffitem[2].SetActive(false);
            }
            }
            textbuffitem[2].SetActive(false);
            imabuffitem[2].SetActive(true);
        }else{
            textbuffitem[2].SetActive(true);
            imabuffitem[2].SetActive(false);
        }
        // The tired state is set only when both stamina and spirit are 30 or less; this method
        // never moves it back to another state.
        if(theluc <= 30 && dotinhthan <=30){
            trangthai = 0;
        }
        // Colour bands shared by fullness, spirit and stamina: 30 or less red, 31 to 60 white,
        // above 60 green.
        if(donone <= 30){
            textnone.color = Color.red;
        }

        if(donone > 30 && donone <= 60){
            textnone.color = Color.white;
        }

        if(donone > 60){
            textnone.color = Color.green;
        }
    
        if(dotinhthan <= 30){
            texttinhthan.color = Color.red;
        }

        if(dotinhthan > 30 && dotinhthan <= 60){
            texttinhthan.color = Color.white;
        }

        if(dotinhthan > 60){
            texttinhthan.color = Color.green;
        }

          if(theluc <= 30){
            texttheluc.color = Color.red;
        }

        if(theluc > 30 && theluc <= 60){
            texttheluc.color = Color.white;
        }

        if(theluc > 60){
            texttheluc.color = Color.green;
        }
        texttinhthan.text = dotinhthan.ToString();
        textnone.text = donone.ToString();
        if(trangthai == 1){
            texttrangthai.color = Color.white;
            texttrangthai.text = "普通";
        }

          if(trangthai == 2){
            texttrangthai.color = Color.green;
            texttrangthai.text = "エネルギッシュな";
        }

        if(trangthai == 0){
            texttrangthai.color = Color.red;
            texttrangthai.text = "疲れた";
        }

        textexp.text = kinhnghiem.ToString() + "/" +maxexp.ToString();
        textlv.text = "LV." + lv.ToString();
       // One real second adds one in-game minute; 60 minutes roll into an hour and 24 hours into a
       // new day, which advances the weekday (7 wraps to 1) and takes a day off the debt
       // countdown. For example, at 23:59 the next second makes gio 24, which becomes 0, and phut
       // resets to 0.
       if(indexphutchay < 2){
       indexphutchay += Time.deltaTime;
       if(indexphutchay >= 1){
       phut += 1;
       if(phut >= 60){
        gio += 1;
        if(gio >= 24){
            gio = 0;
            indexthu += 1;
            if(indexthu > 7){
                indexthu = 1;
            }
            if(songayconlaitrano>0){
                songayconlaitrano -= 1;
            }
        }
        phut = 0;
       }
       indexphutchay = 0;
       }
       }
        textsongayconlaitrano.text = songayconlaitrano.ToString();
        textsotienno.text = sotienno.ToString();
       // maxexp must not be 0, or this float division gives infinity or NaN; a missing saved key
       // would load it as 0.
       sliexp.value = kinhnghiem / maxexp;
       // Minutes are not zero-padded, so 7:05 shows as "7 : 5".
       textgio.text = gio.ToString() + " : "+ phut.ToString();
       texttien.text = tien.ToString();
       texttheluc.text = theluc.ToString();
       textdonhanhnhen.text = donhanhnhen.ToString();
       if(indexthu == 1){
        textthu.text = "月曜日";
       }
       if(indexthu == 2){
        textthu.text = "火曜日";
       }

       if(indexthu == 3){
        textthu.text = "水曜日";
       }

       if(indexthu == 4){
        textthu.text = "木曜日";
       }

       if(indexthu == 5){
        textthu.text = "金曜日";
       }

       if(indexthu == 6){
        textthu.text = "土曜日";
       }

       if(indexthu == 7){
        textthu.text = "日曜日";
       }

    }
    /// <summary>
    /// Shows the cover panel; after 1.5 seconds one coroutine hides it while the other moves the
    /// first ten girl objects to one fixed point, so girl needs at least ten entries.
    /// </summary>
    public void trove(){
        panl.SetActive(true);
        StartCoroutine(offpanl());
        StartCoroutine(backvitri());
    }
    IEnumerator backvitri(){
        yield return new WaitForSeconds(1.5f);
        girl[0].transform.position = new Vector2(2.1f,-1.37f);
        girl[1].transform.position = new Vector2(2.1f,-1.37f);
        girl[2].transform.position = new Vector2(2.1f,-1.37f);
        girl[3].transform.position = new Vector2(2.1f,-1.37f);
        girl[4].transform.position = new Vector2(2.1f,-1.37f);
        girl[5].transform.position = new Vector2(2.1f,-1.37f);
        girl[6].transform.position = new Vector2(2.1f,-1.37f);
        girl[7].transform.position = new Vector2(2.1f,-1.37f);
        girl[8].transform.position = new Vector2(2.1f,-1.37f);
        girl[9].transform.position = new Vector2(2.1f,-1.37f);
    }
    public void sleep(){
        slepbanner.SetActive(true);
    }
    /// <summary>
    /// Only starts the sleep transition; the state changes happen in off over the next three
    /// seconds.
    /// </summary>
    public void slpeeyes(){
        panl.SetActive(true);
        palsleep.SetTrigger("chuyencanh");
        StartCoroutine(off());
    }
     IEnumerator offpanl(){
        yield return new WaitForSeconds(1.5f);
        panl.SetActive(false);
    }
     /// <summary>
     /// After 1.5 seconds the panel closes and one day comes off the debt countdown; after 1.5
     /// more, stamina gains 50 capped at 100 (70 becomes 100), the clock jumps to 7:00 and the
     /// weekday advances, 7 wrapping to 1. This day change is separate from Update's midnight
     /// rollover.
     /// </summary>
     IEnumerator off(){
        yield return new WaitForSeconds(1.5f);
        panl.SetActive(false);
       if(songayconlaitrano>0){
            songayconlaitrano -= 1;
       }
        yield return new WaitForSeconds(1.5f);
        theluc += 50;
        if(theluc > 100){
            theluc = 100;
        }
        gio = 7;
        phut = 0;
        indexthu += 1;

        if(indexthu > 7){
            indexthu = 1;
        }

      // Integer Random.Range excludes its upper bound, so the music index is 1 to 5.
      audioctrl.indexmusic = Random.Range(1,6);
       
    }
    /// <summary>
    /// Each call advances the debt dialogue. At 2 or more it resets the dialogue for next time and
    /// the countdown to three days, and starts the transition.
    /// </summary>
    public void nextnoichuyen(){
        indexnoichuyen += 1;
        if(indexnoichuyen >= 2){
            indexnoichuyen = 0;
            songayconlaitrano = 3;
            tetnoichuyenvoinganhang.SetActive(false);
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyencanh());
        }
    }
     /// <summary>
     /// Waits 1.5 seconds after the transition trigger before opening swari, hiding the coin
     /// display and setting sawarictrl.indexcanh to 11.
     /// </summary>
     IEnumerator chuyencanh(){
        yield return new WaitForSeconds(1.5f);
        swari.SetActive(true);
        coin.SetActive(false);
        bannercoin.SetActive(false);
        sawarictrl.indexcanh = 11;
    }
    /// <summary>
    /// daluu is set to 1 before writing, so later reloads in this session take the load path. The
    /// clock, weekday and maxexp are part of the save. Without a PlayerPrefs.Save call, Unity writes
    /// the values to disk on a normal quit.
    /// </summary>
    public void saveclick(){
        daluu = 1;
        savethanhgcong.SetActive(true);
        StartCoroutine(offsave());
           // Start decides on the static daluu, not on this key; load never reads it back.
           PlayerPrefs.SetInt("daluu",daluu);
            PlayerPrefs.SetInt("tien",tien);
            PlayerPrefs.SetInt("songayconlaitrano",songayconlaitrano);
            PlayerPrefs.SetInt("sotienno",sotienno);
            PlayerPrefs.SetInt("lv",lv);
            PlayerPrefs.SetInt("donhanhnhen",donhanhnhen);
            PlayerPrefs.SetInt("donone",donone);
            PlayerPrefs.SetInt("dotinhthan",dotinhthan);
            PlayerPrefs.SetInt("theluc", theluc);
            PlayerPrefs.SetFloat("kinhnghiem", kinhnghiem);
            PlayerPrefs.SetFloat("maxexp", maxexp);
            PlayerPrefs.SetFloat("gio", gio);
            PlayerPrefs.SetFloat("phut", phut);
            PlayerPrefs.SetInt("indexthu", indexthu);

            // Keys match the field names, and load must read each back with the same Get type, int
            // or float, for its value to return.
            PlayerPrefs.SetInt("sl1", sl1);
            PlayerPrefs.SetInt("sl2", sl2);
            PlayerPrefs.SetInt("sl3", sl3);
            PlayerPrefs.SetInt("sl4", sl4);
            PlayerPrefs.SetInt("sl5", sl5);
            PlayerPrefs.SetInt("sl6", sl6);
            PlayerPrefs.SetInt("sl7", sl7);
            PlayerPrefs.SetInt("sl8", sl8);
            PlayerPrefs.SetInt("sl9", sl9);

            PlayerPrefs.SetInt("damoHc1", damoHc1);
            PlayerPrefs.SetInt("damoHc2", damoHc2);
            PlayerPrefs.SetInt("damoHc3", damoHc3);
            PlayerPrefs.SetInt("damoHc4", damoHc4);
            PlayerPrefs.SetInt("damoHc5", damoHc5);
            PlayerPrefs.SetInt("damoHc6", damoHc6);
            PlayerPrefs.SetInt("damoHc7", damoHc7);
            PlayerPrefs.SetInt("damoHc8", damoHc8);
            PlayerPrefs.SetInt("damoHc9", damoHc9);
            PlayerPrefs.SetInt("damoHc10", damoHc10);
             PlayerPrefs.SetInt("damoHc11", damoHc11);

            PlayerPrefs.SetFloat("hangioit1",hangioit1);
            PlayerPrefs.SetFloat("hangioit2",hangioit2);
            PlayerPrefs.SetFloat("hangioit3",hangioit3);
            PlayerPrefs.SetInt("dangbuffit1",dangbuffit1);
             PlayerPrefs.SetInt("dangbuffit2",dangbuffit2);
              PlayerPrefs.SetInt("dangbuffit3",dangbuffit3);
             PlayerPrefs.SetInt("trangthai",trangthai);
    }

    /// <summary>
    /// Hides the saved notice one second after saveclick shows it.
    /// </summary>
    IEnumerator offsave(){
        yield return new WaitForSeconds(1f);
        savethanhgcong.SetActive(false);
    }

    /// <summary>
    /// Any key never written reads as 0, so calling this without an earlier save zeroes the stats,
    /// the clock and maxexp.
    /// </summary>
    public void load(){
        
            tien = PlayerPrefs.GetInt("tien");
            songayconlaitrano = PlayerPrefs.GetInt("songayconlaitrano");
            sotienno = PlayerPrefs.GetInt("sotienno");
            lv = PlayerPrefs.GetInt("lv");
            donhanhnhen = PlayerPrefs.GetInt("donhanhnhen");
            donone = PlayerPrefs.GetInt("donone");
            dotinhthan = PlayerPrefs.GetInt("dotinhthan");
            theluc = PlayerPrefs.GetInt("theluc");
            kinhnghiem = PlayerPrefs.GetFloat("kinhnghiem");
            maxexp = PlayerPrefs.GetFloat("maxexp");
            gio = PlayerPrefs.GetFloat("gio");
            phut = PlayerPrefs.GetFloat("phut");
            indexthu = PlayerPrefs.GetInt("indexthu");
            

            sl1 = PlayerPrefs.GetInt("sl1");
            sl2 = PlayerPrefs.GetInt("sl2");
            sl3 = PlayerPrefs.GetInt("sl3");
            sl4 = PlayerPrefs.GetInt("sl4");
            sl5 = PlayerPrefs.GetInt("sl5");
            sl6 = PlayerPrefs.GetInt("sl6");
            sl7 = PlayerPrefs.GetInt("sl7");
            sl8 = PlayerPrefs.GetInt("sl8");
            sl9 = PlayerPrefs.GetInt("sl9");

            damoHc1 = PlayerPrefs.GetInt("damoHc1");

            damoHc2 = PlayerPrefs.GetInt("damoHc2");
            damoHc3 = PlayerPrefs.GetInt("damoHc3");
            damoHc4 = PlayerPrefs.GetInt("damoHc4");
            damoHc5 = PlayerPrefs.GetInt("damoHc5");
            damoHc6 = PlayerPrefs.GetInt("damoHc6");
            damoHc7 = PlayerPrefs.GetInt("damoHc7");
            damoHc8 = PlayerPrefs.GetInt("damoHc8");
            damoHc9 = PlayerPrefs.GetInt("damoHc9");
            damoHc10 = PlayerPrefs.GetInt("damoHc10");
             damoHc11 = PlayerPrefs.GetInt("damoHc11");
            hangioit1 = PlayerPrefs.GetFloat("hangioit1");
            hangioit2 = PlayerPrefs.GetFloat("hangioit2");
            hangioit3 = PlayerPrefs.GetFloat("hangioit3");
            dangbuffit1 = PlayerPrefs.GetInt("dangbuffit1");
            dangbuffit2 = PlayerPrefs.GetInt("dangbuffit2");
             dangbuffit3 = PlayerPrefs.GetInt("dangbuffit3");
             trangthai = PlayerPrefs.GetInt("trangthai");
    }
    /// <summary>
    /// Goes back to the title without saving, so its Load button takes the last save.
    /// </summary>
    public void loadgameclick(){
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Saves before quitting; Application.Quit has no effect inside the Unity Editor.
    /// </summary>
    public void quitclick(){
        saveclick();
        Application.Quit();
    }
}
