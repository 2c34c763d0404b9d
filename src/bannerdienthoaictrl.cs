/*
 * Drives the loan repayment screen on the phone. Each frame Update derives the interest as 10% of
 * gamedata.sotienno, the principal part of a minimum payment, and the minimum itself. It also
 * keeps the player's chosen amount within range. pay1 pays the minimum and pay2 pays the chosen
 * amount; each shows a spinner and applies the money and debt changes in a coroutine one second
 * later. butcong and butru step the chosen amount by 10000, and the success coroutines show
 * bannerdatrahetno once the debt reaches zero on the street map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class bannerdienthoaictrl : MonoBehaviour
{
    public AudioSource thanhtoanthanhcongaudi;
    public GameObject mapduongpho;
    public GameObject bannermodua;
    public GameObject bannerdatrahetno;
    public GameObject panl;
    public GameObject bannermodau;
    public GameObject butx;
    public GameObject boynganhang;
    public GameObject bannercoin;
    public Text texttienlai;
    public int tiengoc;
    public Text texettiengoc;
    public Text texttongtien;
    public Text textsotienmuontra;
    private int sotienmuontra;
    public GameObject butthanhcong;
    public GameObject butthatbai;
    public GameObject xoaythatbai;
    public GameObject xoaythanhcong;
    public GameObject thanhtoanthahcong;
    public GameObject thanhtoanthatbai;
    public gamedata gamedata;
    public Text textkyhan;
    public Text textsotientoithieu;
    public int sotientoithieu;
    public Text textduno;
    public Text textduno2;
    public Text textduno3;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // The close button stays hidden for as long as bannermodau is showing.
       if (bannermodau.activeSelf)
        {
            butx.SetActive(false);
        }
        else
        {
            butx.SetActive(true);
        }
        textsotienmuontra.text = sotienmuontra.ToString();

        textkyhan.text = gamedata.songayconlaitrano.ToString() + " 日間";
        textduno.text = gamedata.sotienno.ToString();
        textduno2.text = gamedata.sotienno.ToString();
        textduno3.text = gamedata.sotienno.ToString();

        // Integer arithmetic truncates: a debt of 25000 gives 2500 interest, and a debt of 25
        // gives 2.
        gamedata.tienlai = gamedata.sotienno * 10 / 100;
        texttienlai.text = gamedata.tienlai.ToString();
        // Principal per minimum payment is 10000 or the whole debt if smaller. Starting from 0
        // with a debt of 5000, the first frame gives 10000 and the next gives 5000, where it then
        // stays.
        if (tiengoc >= gamedata.sotienno)
        {
            tiengoc = gamedata.sotienno;
        }
        else
        {
            tiengoc = 10000;
        }
        texettiengoc.text = tiengoc.ToString();
        // Debt 25000 gives a minimum of 10000 + 2500 = 12500; debt 5000 gives 5000 + 500 = 5500.
        if (gamedata.sotienno >= 10000)
        {
            sotientoithieu = 10000 + gamedata.tienlai;
        }
        else
        {
            sotientoithieu = gamedata.sotienno + gamedata.tienlai;
        }
        textsotientoithieu.text = sotientoithieu.ToString();
        // The chosen amount stays within the bounds butcong and butru keep, also once a payment
        // has shrunk the debt or before any amount was chosen.
        if (sotienmuontra > gamedata.sotienno)
        {
            sotienmuontra = gamedata.sotienno;
        }
        // The minimum clamp runs last, so when the minimum exceeds the debt (debt 5000, minimum
        // 5500) the chosen amount ends at 5500.
        if (sotienmuontra < sotientoithieu)
        {
            sotienmuontra = sotientoithieu;
        }

        // This total shows the minimum payment, not the chosen amount.
        texttongtien.text = sotientoithieu.ToString();
    }
    public void pay1()
    {
        // Funds are checked at the press, but the deduction in buthanhcongon uses sotientoithieu
        // as it stands one second later.
        if (gamedata.tien >= sotientoithieu)
        {
            panl.SetActive(true);
            thanhtoanthahcong.SetActive(true);
            xoaythanhcong.SetActive(true);
            butthanhcong.SetActive(false);
            StartCoroutine(buthanhcongon());
        }
        else
        {
            panl.SetActive(true);
            thanhtoanthatbai.SetActive(true);
            xoaythatbai.SetActive(true);
            butthatbai.SetActive(false);
            StartCoroutine(butthatbaion());
        }
    }
    public void pay2()
    {
        // Compares money against the chosen amount; the deduction happens in buthanhcongon2 after
        // one second.
        if (gamedata.tien >= sotienmuontra)
        {
            panl.SetActive(true);
            thanhtoanthahcong.SetActive(true);
            xoaythanhcong.SetActive(true);
            butthanhcong.SetActive(false);
            StartCoroutine(buthanhcongon2());
        }
        else
        {
            panl.SetActive(true);
            thanhtoanthatbai.SetActive(true);
            xoaythatbai.SetActive(true);
            butthatbai.SetActive(false);
            StartCoroutine(butthatbaion2());
        }
    }
    /// <summary>
    /// A minimum payment resets the days left to 3 and takes the full minimum from money, but
    /// lowers the debt only by the principal part. With debt 25000, money drops by 12500 and the
    /// debt becomes 15000.
    /// </summary>
    IEnumerator buthanhcongon()
    {
        yield return new WaitForSeconds(1f);
        thanhtoanthanhcongaudi.Play();
        panl.SetActive(false);
        gamedata.songayconlaitrano = 3;
        gamedata.tien -= sotientoithieu;
        gamedata.sotienno -= tiengoc;
        xoaythanhcong.SetActive(false);
        butthanhcong.SetActive(true);
        if (mapduongpho.activeSelf && bannermodua.activeSelf == false && gamedata.sotienno <= 0)
        {
            bannerdatrahetno.SetActive(true);
        }
    }
    IEnumerator butthatbaion()
    {
        yield return new WaitForSeconds(1f);
        panl.SetActive(false);
        xoaythatbai.SetActive(false);
        butthatbai.SetActive(true); 
    }
    IEnumerator butthatbaion2()
    {
        yield return new WaitForSeconds(1f);
        panl.SetActive(false);
        xoaythatbai.SetActive(false);
        butthatbai.SetActive(true);
    }
    /// <summary>
    /// The interest is taken out of the chosen payment before it reduces the debt. Paying 25000 on
    /// a debt of 25000 (interest 2500) leaves 2500. This path does not touch songayconlaitrano.
    /// </summary>
    IEnumerator buthanhcongon2()
    {
        yield return new WaitForSeconds(1f);
        panl.SetActive(false);
        gamedata.tien -= sotienmuontra;
        gamedata.sotienno -= (sotienmuontra - gamedata.tienlai);
        xoaythanhcong.SetActive(false);
        butthanhcong.SetActive(true);
        if (mapduongpho.activeSelf && bannermodua.activeSelf == false && gamedata.sotienno <= 0)
        {
            bannerdatrahetno.SetActive(true);
        }
    }
    /// <summary>
    /// Steps up by 10000, capped at the debt: with debt 25000 and 22500 chosen, the result is
    /// 25000, not 32500.
    /// </summary>
    public void butcong()
    {
        if (sotienmuontra < gamedata.sotienno)
        {
            sotienmuontra += 10000;
            if (sotienmuontra > gamedata.sotienno)
            {
                sotienmuontra = gamedata.sotienno;
            }
        }
    }
    /// <summary>
    /// Steps down by 10000 but never below the minimum payment.
    /// </summary>
    public void butru()
    {
        if (sotienmuontra > sotientoithieu)
        {
            sotienmuontra -= 10000;
            if (sotienmuontra < sotientoithieu)
            {
                sotienmuontra = sotientoithieu;
            }
        }
    }
    public void thanhtoantudo()
    {
        sotienmuontra = sotientoithieu;
    }
    /// <summary>
    /// Swaps the bank character view for the coin banner.
    /// </summary>
    public void xacnhan()
    {
        bannercoin.SetActive(true);
        boynganhang.SetActive(false);
    }
}
