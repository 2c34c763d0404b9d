/*
 * Lets the player enter one of four venues, each gated by a minimum money check on gamedata.tien:
 * 10000, 1000, 20000 and 50000 for m1 to m4; the money is only checked here, not taken. A
 * successful pick stores the venue in indexroom, triggers the transition and, 1.5 seconds later,
 * chuyen swaps the scene objects for it. buttroveclick later runs chuyen2, which reads the same
 * indexroom to undo that swap, so indexroom must not change between the two.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class giaitrictrl : MonoBehaviour
{
    public GameObject bannerkdutien;
    public GameObject panl;
    public GameObject[] pal;
    public GameObject bannergiaitri;
    public GameObject fbut;
    public Animator palchuyencanh;
    public gamedata gamedata;
    public GameObject[] palmokhoa;
    public GameObject buttrove;
    public GameObject butmain;
    /// <summary>
    /// 1 to 4 for the venue picked; the swap coroutines act on no venue for any other value.
    /// </summary>
    public float indexroom;
    public GameObject[] girl;
    public GameObject[] men;
    public GameObject[] map;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// When money is short, the notice is shown for one second through off instead.
    /// </summary>
    public void m1(){
        if(gamedata.tien >= 10000){
        panl.SetActive(true);
        indexroom = 1;
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
        }else{
            bannerkdutien.SetActive(true);
            StartCoroutine(off());
        }
    }
    public void m2(){
        if(gamedata.tien >= 1000){
        panl.SetActive(true);
        indexroom = 2;
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
        }else{
            bannerkdutien.SetActive(true);
            StartCoroutine(off());
        }
    }
     public void m3(){
        if(gamedata.tien >= 20000){
        panl.SetActive(true);
        indexroom = 3;
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
        }else{
            bannerkdutien.SetActive(true);
            StartCoroutine(off());
        }
    }
    public void m4(){
        if(gamedata.tien >= 50000){
        panl.SetActive(true);
        indexroom= 4;
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
        }else{
            bannerkdutien.SetActive(true);
            StartCoroutine(off());
        }
    }
    /// <summary>
    /// map[4] is the shared scene hidden on entry and restored on return; girl[1] is hidden for
    /// venues 1, 3 and 4 but not for 2. fbut appears one second after the swap.
    /// </summary>
    IEnumerator chuyen(){
        yield return new WaitForSeconds(1.5f);
        panl.SetActive(false);
        butmain.SetActive(false);
        buttrove.SetActive(true);
       if(indexroom == 1){
        girl[1].SetActive(false);
        girl[0].SetActive(true);
        map[0].SetActive(true);
        map[4].SetActive(false);
        men[0].SetActive(true);
       }
       if(indexroom == 2){
        map[1].SetActive(true);
        map[4].SetActive(false);
        men[1].SetActive(true);
       }
       if(indexroom == 3){
        girl[1].SetActive(false);
        girl[2].SetActive(true);
        map[4].SetActive(false);
        map[2].SetActive(true);
        men[2].SetActive(true);
       }
       if(indexroom == 4){
        girl[1].SetActive(false);
        girl[3].SetActive(true);
        map[3].SetActive(true);
        map[4].SetActive(false);
        men[3].SetActive(true);
       }
        bannergiaitri.SetActive(false);
        yield return new WaitForSeconds(1);
        fbut.SetActive(true);
    }

    public void buttroveclick(){
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// Shows girl[1] for every venue, including 2, where chuyen left it as it was.
    /// </summary>
    IEnumerator chuyen2(){
        yield return new WaitForSeconds(1.5f);
       if(indexroom == 1){
        girl[1].SetActive(true);
        girl[0].SetActive(false);
        map[0].SetActive(false);
        map[4].SetActive(true);
        men[0].SetActive(false);
       }
       if(indexroom == 2){
        girl[1].SetActive(true);
        map[1].SetActive(false);
        map[4].SetActive(true);
        men[1].SetActive(false);
       }
       if(indexroom == 3){
        girl[1].SetActive(true);
        girl[2].SetActive(false);
        map[4].SetActive(true);
        map[2].SetActive(false);
        men[2].SetActive(false);
       }
       if(indexroom == 4){
        girl[1].SetActive(true);
        girl[3].SetActive(false);
        map[3].SetActive(false);
        map[4].SetActive(true);
        men[3].SetActive(false);
       }
    }

    public void a1(){
        
    }
    IEnumerator off(){
        yield return new WaitForSeconds(1);
        bannerkdutien.SetActive(false);
    }
}
