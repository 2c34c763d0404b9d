/*
 * Runs a job-choice flow in a Unity scene, with every check made against values read from the
 * shared gamedata component. Each butvaoviec method compares gamedata.theluc with that job's
 * threshold, from 20 up to 45 in steps of 5. If it passes, the method stores the job number in
 * indexvieclam, fires the "chuyencanh" animator trigger and starts chuyen, which swaps the default
 * girl[5] and map[10] objects for that job's objects after 1.5 seconds. quayve starts chuyen2,
 * which runs the reverse swap and then clears indexvieclam. The viec methods apply the same
 * thresholds plus a gamedata.trangthai check before showing the job's vclam and palstart objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vieclamctrl : MonoBehaviour
{
    public GameObject panlv;
    public GameObject pankl;
    public GameObject paltrangthaitsuckhoexau;
    public GameObject bannercoin;
    public GameObject coin;
    public GameObject[] palstart;
    public GameObject[] vclam;

    public GameObject palkdutheluc;
    public GameObject palkdutheluc2;
    public GameObject mainbut;
    public GameObject butquayve;
    public Animator palchuyencanh;
    public gamedata gamedata;
    public GameObject[] palmokhoa;

    public GameObject[] girl;
    public GameObject[] men;
    public GameObject[] map;
    public GameObject[] bannervieclam;

    /// <summary>
    /// 0 means no job scene is shown, and 1 to 6 pick which objects chuyen and chuyen2 toggle.
    /// chuyen2 reads this value only after its delay, so changing it during those 1.5 seconds (for
    /// example through butx) changes which objects it restores.
    /// </summary>
    public float indexvieclam;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only hides mainbut while a job is selected; mainbut is shown again by chuyen2, not here.
        if(indexvieclam != 0)
        {
            mainbut.SetActive(false);
            butquayve.SetActive(true);
        }
        // Checked every frame, so the panel follows the value both ways: 99 keeps palmokhoa[0]
        // visible and 100 hides it.
        if (gamedata.donhanhnhen >= 100)
        {
            palmokhoa[0].SetActive(false);
        }
        else
        {
            palmokhoa[0].SetActive(true);
        }
    }

    /// <summary>
    /// Threshold 20; a value of exactly 20 passes. indexvieclam is set before chuyen starts,
    /// because chuyen reads it after its wait to choose the objects. theluc is compared here but
    /// not reduced.
    /// </summary>
    public void butvaoviec1()
    {
        if(gamedata.theluc >= 20)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 1;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }

    }
    /// <summary>
    /// Same steps as butvaoviec1 with threshold 25; each later butvaoviec method raises the
    /// threshold by 5.
    /// </summary>
    public void butvaoviec2()
    {
        if (gamedata.theluc >= 25)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 2;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }

    }
    public void butvaoviec3()
    {
        if (gamedata.theluc >= 30)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 3;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }

    }
    public void butvaoviec4()
    {
        if (gamedata.theluc >= 35)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 4;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }

    }
    public void butvaoviec5()
    {
        if (gamedata.theluc >= 40)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 5;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }

    }
    public void butvaoviec6()
    {
        if(gamedata.theluc >= 45)
        {
            pankl.SetActive(true);
            StartCoroutine(panloff());
            indexvieclam = 6;
            palchuyencanh.SetTrigger("chuyencanh");
            StartCoroutine(chuyen());
        }
        else
        {
            palkdutheluc.SetActive(true);
            StartCoroutine(palkoff());
        }
    }
    /// <summary>
    /// Waits the same 1.5 seconds as panloff, then swaps by index. Job 1 uses slot 0, 2 uses 7, 3
    /// uses 8, 4 uses 1, 5 uses 4 and 6 uses 2, and the girl, map and men arrays share that slot.
    /// An index outside 1 to 6 toggles nothing.
    /// </summary>
    IEnumerator chuyen() // chuyen canh
    {
        yield return new WaitForSeconds(1.5f);
        if(indexvieclam == 1)
        {
            girl[5].SetActive(false);
            girl[0].SetActive(true); 
            map[0].SetActive(true);
            map[10].SetActive(false);
            men[0].SetActive(true);


        }
        if (indexvieclam == 2)
        {

            girl[5].SetActive(false);
            girl[7].SetActive(true);
            map[7].SetActive(true);
            map[10].SetActive(false);
            men[7].SetActive(true);


        }
        if (indexvieclam == 3)
        {
            girl[5].SetActive(false);
            girl[8].SetActive(true);
            map[10].SetActive(false);
            map[8].SetActive(true);
            men[8].SetActive(true);
        }

        if (indexvieclam == 4)
        {

            girl[5].SetActive(false);
            girl[1].SetActive(true);
            map[1].SetActive(true);
            map[10].SetActive(false);
            men[1].SetActive(true);

        }
        if(indexvieclam == 5)
        {
            girl[5].SetActive(false);
            girl[4].SetActive(true);
            map[4].SetActive(true);
            map[10].SetActive(false);
            men[4].SetActive(true);
        }
        if (indexvieclam == 6)
        {
            girl[5].SetActive(false);
            girl[2].SetActive(true);
            map[2].SetActive(true);
            map[10].SetActive(false);
            men[2].SetActive(true);
        }


    }
    /// <summary>
    /// Mirror of chuyen using the same index-to-slot mapping: it shows girl[5] and map[10] again
    /// and hides the job's objects. mainbut is turned on even when the index matches no job.
    /// </summary>
    IEnumerator chuyen2() // chuyen canh
    {
        yield return new WaitForSeconds(1.5f);
        mainbut.SetActive(true);
        if (indexvieclam == 1)
        {
            girl[5].SetActive(true);
            girl[0].SetActive(false);
            map[0].SetActive(false);
            map[10].SetActive(true);
            men[0].SetActive(false);
        }
        if (indexvieclam == 2)
        {

            girl[5].SetActive(true);
            girl[7].SetActive(false);
            map[7].SetActive(false);
            map[10].SetActive(true);
            men[7].SetActive(false);
        }
        if (indexvieclam == 3)
        {
            girl[5].SetActive(true);
            girl[8].SetActive(false);
            map[10].SetActive(true);
            map[8].SetActive(false);
            men[8].SetActive(false);
        }

        if (indexvieclam == 4)
        {

            girl[5].SetActive(true);
            girl[1].SetActive(false);
            map[1].SetActive(false);
            map[10].SetActive(true);
            men[1].SetActive(false);
        }
        if (indexvieclam == 5)
        {
            girl[5].SetActive(true);
            girl[4].SetActive(false);
            map[4].SetActive(false);
            map[10].SetActive(true);
            men[4].SetActive(false);
        }
        if (indexvieclam == 6)
        {
            girl[5].SetActive(true);
            girl[2].SetActive(false);
            map[2].SetActive(false);
            map[10].SetActive(true);
            men[2].SetActive(false);
        }
        // Reset last so the branches above can still read the job number; after this, Update stops
        // hiding mainbut.
        indexvieclam = 0;
    }
    /// <summary>
    /// Starts the return transition without any theluc check. The trigger name must match the one
    /// used when entering a job.
    /// </summary>
    public void quayve()
    {
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// Clears the selection without toggling any scene objects, so chuyen and chuyen2 started
    /// afterwards find no matching job.
    /// </summary>
    public void butx()
    {
        indexvieclam = 0;
    }
    /// <summary>
    /// Each failed click starts its own coroutine, so the panel is hidden one second after the
    /// earliest pending click.
    /// </summary>
    IEnumerator palkoff()
    {
        yield return new WaitForSeconds(1);
        palkdutheluc.SetActive(false);
    }


    /// <summary>
    /// Uses &lt; 20, the opposite of butvaoviec1's &gt;= 20, so a theluc of exactly 20 passes both
    /// checks. With trangthai 0 a one-second warning is shown instead. Otherwise coin and
    /// bannercoin are hidden and vclam[0] and palstart[0] are shown.
    /// </summary>
    public void viec1()
    {
        if(gamedata.theluc < 20)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());
        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[0].SetActive(true);
                palstart[0].SetActive(true);
            }

        }
    }
    /// <summary>
    /// viecN always uses vclam[N-1] and palstart[N-1], with threshold 15 + 5·N; here that gives
    /// index 1 and threshold 25.
    /// </summary>
    public void viec2()
    {
        if (gamedata.theluc <25)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());
        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[1].SetActive(true);
                palstart[1].SetActive(true);
            }
        }
    }
    public void viec3()
    {
        if (gamedata.theluc < 30)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());
        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[2].SetActive(true);
                palstart[2].SetActive(true);
            }
        }
    }
    public void viec4()
    {
        if (gamedata.theluc < 35)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());
        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[3].SetActive(true);
                palstart[3].SetActive(true);
            }
        }
    }
    public void viec5()
    {
        if (gamedata.theluc < 40)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());
        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[4].SetActive(true);
                palstart[4].SetActive(true);
            }
        }
    }
    /// <summary>
    /// panlv is hidden before any check, so it closes even when the theluc or trangthai check
    /// fails.
    /// </summary>
    public void viec6()
    {
        panlv.SetActive(false);
        if(gamedata.theluc < 45)
        {
            palkdutheluc2.SetActive(true);
            StartCoroutine(offkdutheluc());

        }
        else
        {
            if (gamedata.trangthai == 0)
            {
                paltrangthaitsuckhoexau.SetActive(true);
                StartCoroutine(suckhoexauoff());
            }
            else
            {
                coin.SetActive(false);
                bannercoin.SetActive(false);
                vclam[5].SetActive(true);
                palstart[5].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides palkdutheluc2, the warning used by the viec methods, after one second.
    /// </summary>
    IEnumerator offkdutheluc()
    {
        yield return new WaitForSeconds(1f);
        palkdutheluc2.SetActive(false);
    }
    /// <summary>
    /// Hides the trangthai warning one second after a viec method shows it.
    /// </summary>
    IEnumerator suckhoexauoff()
    {
        yield return new WaitForSeconds(1f);
        paltrangthaitsuckhoexau.SetActive(false);
    }
    /// <summary>
    /// Hides pankl after the same 1.5 seconds that chuyen waits, so it disappears when the job
    /// objects are swapped in.
    /// </summary>
    IEnumerator panloff()
    {
        yield return new WaitForSeconds(1.5f);
        pankl.SetActive(false);
    }

}
