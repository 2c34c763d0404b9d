/*
 * Runs the opening sequence: an intro caption that hides after 1.5 seconds, then dialogue panels
 * advanced by nexttalk. Next comes a shop of three fixed items priced 45000, 60000 and 80000, each
 * with a 20% discount. Update rebuilds the panels, item texts, sprites and totals from indextalk
 * and indexit every frame. Buying by card adds the discounted total to gamedata.sotienno. After
 * the third item, tieptucmua fades to the bank screen and sets the days left to repay to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class modauctrl : MonoBehaviour
{
    public GameObject pal;
    public GameObject bannerdienthoai;
    public GameObject butmain;
    public GameObject textmodau;
    public GameObject[] tnoichuyen;
    private float indextalk;
    public GameObject textnoichuyen;
    public GameObject mennganhang;
    public GameObject phanmuado;
    public Animator palchuyencanh;
    public GameObject[] amebut;
    public Text texttienduno;
    public gamedata gamedata;
    public int tongsotienthanhtoan;
    public int sotiengiamgia;
    public Text textgiamgia;
    public Text texttongthanhtoan;
    public Text textgiamgia2;
    public Text texttongthanhtoan2;
    public GameObject xoay;
    public GameObject xoay2;
    public GameObject thongbao;
    public GameObject thongbao2;
    public GameObject[] kdutien;
    private float indexit;
    public Text textsotien;
    public Text textsotien2;
    public Text textsotien3;
    public int sotien;
    public Text textname;
    public Image imageiteam;
    public Image imageiteam2;
    public Image imageiteam3;
    public Sprite[] spit;
    void Start()
    {
        StartCoroutine(paltextmodaoff());
        // Starting at 1 makes Update show the first item.
        indexit = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Indices 3 to 5 only hide the previous panel and show the next, so they rely on being
        // reached in order. Indices 2 and 6 change no panel.
        if (indextalk == 0)
        {
            tnoichuyen[0].SetActive(true);
            tnoichuyen[1].SetActive(false);
        }
         if (indextalk == 1)
        {
            tnoichuyen[0].SetActive(false);
            tnoichuyen[1].SetActive(true);
        }
         if (indextalk == 3)
        {
            tnoichuyen[1].SetActive(false);
            tnoichuyen[2].SetActive(true);
        }
         if (indextalk == 4)
        {
            tnoichuyen[2].SetActive(false);
            tnoichuyen[3].SetActive(true);
        }
         if (indextalk == 5)
        {
            tnoichuyen[3].SetActive(false);
            tnoichuyen[4].SetActive(true);
        }


         // The first item shows amebut[1]; the second and later show amebut[0].
         if (indexit < 2)
        {
            amebut[0].SetActive(false);
            amebut[1].SetActive(true);
        }
        else
        {
            amebut[0].SetActive(true);
            amebut[1].SetActive(false);
        }

        texttongthanhtoan2.text = tongsotienthanhtoan.ToString();
        texttongthanhtoan.text = tongsotienthanhtoan.ToString();
        texttienduno.text = gamedata.sotienno.ToString();


        // The total is computed before this frame's discount and after the texts above are
        // written. It therefore settles two frames after sotien changes: 60000 gives a discount of
        // 12000 and a total of 48000.
        tongsotienthanhtoan = sotien - sotiengiamgia;
        sotiengiamgia = sotien * 20 / 100;
        textgiamgia.text = sotiengiamgia.ToString();
        textgiamgia2.text = sotiengiamgia.ToString();
        // Item data is fixed per index, and spit needs at least three sprites.
        if (indexit==1)
        {
            sotien = 45000;
            textname.text = "ファッションウールコート";
            textsotien.text = "45.000";
            textsotien2.text = "45.000";
            textsotien3.text = "45.000";
            imageiteam.sprite = spit[0];
            imageiteam2.sprite = spit[0];
            imageiteam3.sprite = spit[0];
        }
        if (indexit == 2)
        {
            sotien = 60000;
            textname.text = "Bluetoothヘッドセット";
            textsotien.text = "60.000";
            textsotien2.text = "60.000";
            textsotien3.text = "60.000";
            imageiteam.sprite = spit[1];
            imageiteam2.sprite = spit[1];
            imageiteam3.sprite = spit[1];
        }
        if (indexit == 3)
        {
            sotien = 80000;
            textname.text = "ファッションメガネ";
            textsotien.text = "80.000";
            textsotien2.text = "80.000";
            textsotien3.text = "80.000";
            imageiteam.sprite = spit[2];
            imageiteam2.sprite = spit[2];
            imageiteam3.sprite = spit[2];
        }
    }
    /// <summary>
    /// Shows the spinner for one second and then the notice, with kdutien[0] chosen over
    /// kdutien[1]; buythe does the same with the two swapped.
    /// </summary>
    public void buytienmat()
    {
        xoay.SetActive(true);
        thongbao.SetActive(false);
        StartCoroutine(thongbaoon());
        kdutien[0].SetActive(true);
        kdutien[1].SetActive(false);
    }
    public void buythe()
    {
        xoay.SetActive(true);
        thongbao.SetActive(false);
        StartCoroutine(thongbaoon());
        kdutien[0].SetActive(false);
        kdutien[1].SetActive(true);
    }
    IEnumerator thongbaoon()
    {
        yield return new WaitForSeconds(1f);
        xoay.SetActive(false);
        thongbao.SetActive(true);
    }
    public void muatheduno()
    {
        xoay2.SetActive(true);
        thongbao2.SetActive(false);
        StartCoroutine(thongbaoon2());
    }
    /// <summary>
    /// The debt grows by the discounted total as it stands when the second passes, once per
    /// muatheduno call.
    /// </summary>
    IEnumerator thongbaoon2()
    {
        yield return new WaitForSeconds(1f);
        xoay2.SetActive(false);
        thongbao2.SetActive(true);
        gamedata.sotienno += tongsotienthanhtoan;
    }
    public void tieptucmua()
    {
        // indexit goes 1, 2, 3, 4. Reaching 4 starts the transition in the same call, and every
        // later call starts it again.
        if (indexit < 4)
        {
            indexit++;
        }
        if (indexit >= 4)
        {
            pal.SetActive(true);
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
    }
    /// <summary>
    /// The 1.5-second wait matches the fade before the shop is swapped for the bank screen and the
    /// dialogue.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        pal.SetActive(false);
        gamedata.songayconlaitrano = 0;
        butmain.SetActive(false);
        phanmuado.SetActive(false);
        mennganhang.SetActive(true);
        textnoichuyen.SetActive(true);
    }
    /// <summary>
    /// Advances 0 to 2. At 2 the dialogue hides and the phone banner opens; textnoichuyenon resumes
    /// at 3 after 1 second. From 3 it advances to 6, which hides the dialogue.
    /// </summary>
    public void nexttalk()
    {
        if (indextalk < 2)
        {
            indextalk++;
        }
        // This check runs after the increment, so the call that reaches 2 opens the phone at once.
        // While indextalk stays 2, each call starts another textnoichuyenon.
        if (indextalk == 2)
        {
            textnoichuyen.SetActive(false);
            bannerdienthoai.SetActive(true);
            StartCoroutine(textnoichuyenon());
        }
        // From 3 each call adds one, and the call reaching 6 hides the dialogue in that same call.
        if (indextalk >= 3 && indextalk < 6)
        {
            indextalk++;
        }
        if (indextalk == 6)
        {
            textnoichuyen.SetActive(false);
        }
    }
    IEnumerator paltextmodaoff()
    {
        yield return new WaitForSeconds(1.5f);
        textmodau.SetActive(false);
    }
    /// <summary>
    /// Setting indextalk to 3 here is what lets nexttalk continue past 2.
    /// </summary>
    IEnumerator textnoichuyenon()
    {
        yield return new WaitForSeconds(1f);
        textnoichuyen.SetActive(true);
        indextalk = 3;
    }
}
