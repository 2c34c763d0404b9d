/*
 * Runs a four-level arrow-key minigame and pays its rewards into a shared gamedata object.
 * butstart2 starts a countdown; when it ends, Update rolls four random arrows and batd opens the
 * round a second later. The player must press the matching arrow keys in order before a slider bar
 * fills. indexthutu (the current step), dasai (a wrong press was made), lv, tim (hearts) and
 * datdauminigame (input and bar are live) are shared between Update and the coroutines that
 * advance or retry a level. thanhcong or thatbai must run before xacnhanthanhcong or
 * xacnhanthatbai, because the confirm methods apply the reward fields those two set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class minigapquanao : MonoBehaviour
{
    /// <summary>
    /// Played when the expected arrow is pressed; cacn is played on any other press.
    /// </summary>
    public AudioSource click;
    public AudioSource cacn;
    /// <summary>
    /// Played once per finished round, on success and on failure respectively.
    /// </summary>
    public AudioSource hoanthanhaudi;
    public AudioSource thatbaidaudi;
    /// <summary>
    /// Holds the persistent stats that the confirm methods change; its dangbuffit1..3 flags add a
    /// 30% bonus to each reward.
    /// </summary>
    public gamedata gamedata;
    /// <summary>
    /// Shown by chuyen after a lost session; its sawarictrl component gets indexcanh 9.
    /// </summary>
    public GameObject sawari;
    public GameObject butquit;
    public GameObject bannercoin;
    public GameObject coin;
    public GameObject minigame;
    /// <summary>
    /// Receives the "chuyencanh" trigger when either confirm method leaves the minigame.
    /// </summary>
    public Animator palchuyencanh;
    /// <summary>
    /// Units per second that indexbar grows. Update overwrites it every frame from lv (2 to 5)
    /// while steps remain, so a value set in the Inspector does not last once lv is 1 to 4.
    /// </summary>
    public float speed;
    /// <summary>
    /// Cooldown after each accepted press. All four step blocks run in the same frame, so without
    /// it one key press would also satisfy the next step's check in that frame.
    /// </summary>
    float delay;
    /// <summary>
    /// Set by any wrong press. The round still runs to step 4 and is only judged a failure there.
    /// </summary>
    bool dasai;
    /// <summary>
    /// Number of arrows answered, from 0 to 4; at 4 Update judges the round.
    /// </summary>
    float indexthutu;
    /// <summary>
    /// When true, the next Update rolls new arrows once and then clears it.
    /// </summary>
    public bool quayso;
    /// <summary>
    /// heso1..heso4 hold the arrow code for each step: 1 Down, 2 Left, 3 Right, 4 Up. The matching
    /// sprite is spmuiten[code - 1].
    /// </summary>
    float heso1;
    float heso2;
    float heso3;
    float heso4;
    public Slider slibar;
    /// <summary>
    /// Round timer from 0 to 10. Reaching 10 fails the round, and the slider shows indexbar / 10.
    /// </summary>
    float indexbar;
    /// <summary>
    /// The four arrow images. Each turns green or red as it is answered and is reset to white when
    /// a round restarts.
    /// </summary>
    public Image[] imamuiten;
    public Sprite[] spmuiten;
    /// <summary>
    /// Indices 0 to 3 show tiencong, trutheluc, congnhannhen and congkinhnghiem; texttru uses the
    /// same layout on the failure panel.
    /// </summary>
    public Text[] textthuong;
    public Text[] texttru;
    public Image quanaoimage;
    /// <summary>
    /// Indices 0 to 3 are the sprite shown while playing levels 1 to 4; indices 4 to 7 are shown
    /// after clearing that level.
    /// </summary>
    public Sprite[] spquanao;
    /// <summary>
    /// The minigame's own level from 1 to 4, separate from gamedata.lv.
    /// </summary>
    public float lv;
    public GameObject butstart;
    public Animator quanao;
    public GameObject panelbatdau;
    public GameObject[] traitim;
    /// <summary>
    /// Hearts left, 0 to 3. Each failed round costs one, and the session is lost at zero.
    /// </summary>
    public float tim;
    public GameObject palthatbai;
    public GameObject pallv;
    public Text textlv;
    public Text textlv2;
    /// <summary>
    /// Red flash panel; dooff hides it again one second after each mistake.
    /// </summary>
    public GameObject paneldo;
    public bool datdauminigame;
    /// <summary>
    /// Seconds left before a round opens; it stays 0, and so idle, until butstart2 sets it.
    /// </summary>
    float timedemnguoc;
    public Text texttimedemnguoc;
    /// <summary>
    /// The four reward fields are filled by thanhcong or thatbai and read later by the confirm
    /// methods.
    /// </summary>
    public int tiencong;
    public int trutheluc;
    public int congnhannhen;
    public int congkinhnghiem;
    public GameObject hoanthanh;
    // Start is called before the first frame update
    void Start()
    {
        // The level starts at 1 so the first frames pick level-1 speed and sprite.
        lv = 1;
        indexthutu = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Maps the heart count to the three heart icons; any value other than 0 to 3 leaves the
        // icons as they were.
        if(tim == 3)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(true);
            traitim[2].SetActive(true);
        }
        if (tim == 2)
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

        textlv2.text = "レベル:" + lv.ToString() + "/4";
        textlv.text = "レベル:" + lv.ToString() + "/4";

        // Judges a round once all four arrows have been answered; clearing datdauminigame in each
        // branch stops the judgement from running again.
        if (datdauminigame == true)
        {
            if (indexthutu >= 4)
            {
                // Failure: the bar is reset and pallvoffthatbai removes a heart two seconds later
                // and decides between retrying the level and ending the session.
                if (dasai == true)
                {
                    thatbaidaudi.Play();
                    indexbar = 0;
                    pallv.SetActive(true);
                    StartCoroutine(pallvoffthatbai());
                    datdauminigame = false;
                }
                if (dasai == false)
                {
                    hoanthanhaudi.Play();
                    // At level 4 thanhcong ends the session; it clears datdauminigame itself, so
                    // this branch runs only once.
                    if (lv >= 4)
                    {
                        quanaoimage.sprite = spquanao[7];
                        thanhcong();
                    }
                    // For levels 1 to 3, pallvoff raises lv after two seconds. The finished-outfit
                    // sprite (4 to 6) stays visible meanwhile, because the per-level block below
                    // only sets sprites while indexthutu is below 4.
                    if (lv < 4)
                    {
                        indexbar = 0;
                        StartCoroutine(pallvoff());
                        datdauminigame = false;
                        if (lv == 1)
                        {
                            quanaoimage.sprite = spquanao[4];
                        }
                        if (lv == 2)
                        {
                            quanaoimage.sprite = spquanao[5];
                        }
                        if (lv == 3)
                        {
                            quanaoimage.sprite = spquanao[6];
                        }
                        if (lv == 4)
                        {
                            quanaoimage.sprite = spquanao[7];
                        }
                    }
                }
            }
        }

        // Counts the press cooldown down to zero or just below.
        if (delay > 0)
        {
            delay -= Time.deltaTime;
        }

        // Step k compares the press with the arrow code for that step and colours imamuiten[k].
        // Any other key or mouse button counts as wrong but still advances. For example, with
        // heso1 = 2, Left turns image 0 green, while Up turns it red, sets dasai and still moves
        // to step 1.
        if (datdauminigame == true)
        {
            if (indexthutu == 0 && delay <= 0)
            {
                // Code 1 expects DownArrow.
                if (heso1 == 1 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        click.Play();
                        imamuiten[0].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        // A wrong press shakes the outfit with "rung" and flashes the red panel
                        // for one second.
                        cacn.Play();
                        imamuiten[0].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                // Code 2 expects LeftArrow.
                if (heso1 == 2 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        click.Play();
                        imamuiten[0].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[0].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                // Code 3 expects RightArrow.
                if (heso1 == 3 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        click.Play();
                        imamuiten[0].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[0].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                // Code 4 expects UpArrow.
                if (heso1 == 4 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        click.Play();
                        imamuiten[0].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[0].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
            }

            // The second arrow uses heso2 and image 1, with the same rules as the first.
            if (indexthutu == 1 && delay <= 0)
            {
                if (heso2 == 1 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        click.Play();
                        imamuiten[1].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[1].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso2 == 2 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        click.Play();
                        imamuiten[1].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[1].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso2 == 3 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        click.Play();
                        imamuiten[1].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[1].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso2 == 4 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        click.Play();
                        imamuiten[1].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[1].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
            }

            // The third arrow uses heso3 and image 2.
            if (indexthutu == 2 && delay <= 0)
            {
                if (heso3 == 1 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        click.Play();
                        imamuiten[2].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[2].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso3 == 2 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        click.Play();
                        imamuiten[2].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[2].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso3 == 3 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        click.Play();
                        imamuiten[2].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[2].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso3 == 4 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        click.Play();
                        imamuiten[2].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[2].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
            }

            // The fourth arrow uses heso4 and image 3; answering it brings indexthutu to 4, which
            // the judging block reads on the next frame.
            if (indexthutu == 3 && delay <= 0)
            {
                if (heso4 == 1 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        click.Play();
                        imamuiten[3].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[3].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso4 == 2 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        click.Play();
                        imamuiten[3].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[3].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso4 == 3 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        click.Play();
                        imamuiten[3].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[3].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
                if (heso4 == 4 && Input.anyKeyDown)
                {
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        click.Play();
                        imamuiten[3].color = Color.green;
                        indexthutu += 1;
                        delay = 0.1f;
                    }
                    else
                    {
                        cacn.Play();
                        imamuiten[3].color = Color.red;
                        dasai = true;
                        indexthutu += 1;
                        delay = 0.1f;
                        quanao.SetTrigger("rung");
                        paneldo.SetActive(true);
                        StartCoroutine(dooff());
                    }
                }
            }
        }


        if (quayso == true)
        {
            // Random.Range with int arguments excludes the upper bound, so each code is 1, 2, 3 or
            // 4.
            heso1 = Random.Range(1, 5);
            heso2 = Random.Range(1, 5);
            heso3 = Random.Range(1, 5);
            heso4 = Random.Range(1, 5);

            // Each arrow image gets the sprite at its code minus one, such as code 3 giving
            // spmuiten[2].
            if (heso1 == 1)
            {
                imamuiten[0].sprite = spmuiten[0];
            }
            if (heso1 == 2)
            {
                imamuiten[0].sprite = spmuiten[1];
            }
            if (heso1 == 3)
            {
                imamuiten[0].sprite = spmuiten[2];
            }
            if (heso1 == 4)
            {
                imamuiten[0].sprite = spmuiten[3];
            }

            if (heso2 == 1)
            {
                imamuiten[1].sprite = spmuiten[0];
            }
            if (heso2 == 2)
            {
                imamuiten[1].sprite = spmuiten[1];
            }
            if (heso2 == 3)
            {
                imamuiten[1].sprite = spmuiten[2];
            }
            if (heso2 == 4)
            {
                imamuiten[1].sprite = spmuiten[3];
            }

            if (heso3 == 1)
            {
                imamuiten[2].sprite = spmuiten[0];
            }
            if (heso3 == 2)
            {
                imamuiten[2].sprite = spmuiten[1];
            }
            if (heso3 == 3)
            {
                imamuiten[2].sprite = spmuiten[2];
            }
            if (heso3 == 4)
            {
                imamuiten[2].sprite = spmuiten[3];
            }

            if (heso4 == 1)
            {
                imamuiten[3].sprite = spmuiten[0];
            }
            if (heso4 == 2)
            {
                imamuiten[3].sprite = spmuiten[1];
            }
            if (heso4 == 3)
            {
                imamuiten[3].sprite = spmuiten[2];
            }
            if (heso4 == 4)
            {
                imamuiten[3].sprite = spmuiten[3];
            }


            // Cleared so the arrows are rolled once per request and do not change while the player
            // answers.
            quayso = false;
        }

        // The bar fills only while a round is live. At level 1 (speed 2) it takes 10 / 2 = 5
        // seconds to fill; at level 4 (speed 5) it takes 2 seconds.
        if(datdauminigame == true)
        if(indexbar < 10)
        {
                indexbar += Time.deltaTime * speed;
                // Running out of time is handled like a failed round: shake, red flash, then a
                // heart is removed through pallvoffthatbai.
                if (indexbar >= 10)
                {
                    quanao.SetTrigger("rung");
                    paneldo.SetActive(true);
                    StartCoroutine(dooff());
                    indexbar = 0;
                    pallv.SetActive(true);
                    StartCoroutine(pallvoffthatbai());
                    datdauminigame = false;
                }
        }

        // Scales the 0 to 10 timer to the slider's 0 to 1 range.
        slibar.value = indexbar / 10;


        // Sets speed and the in-progress sprite from lv on every frame while arrows remain.
        if(lv == 1 && indexthutu <4)
        {
            speed = 2;
            quanaoimage.sprite = spquanao[0];
        }
        if (lv == 2 && indexthutu < 4)
        {
            speed = 3;
            quanaoimage.sprite = spquanao[1];
        }
        if (lv == 3 && indexthutu < 4)
        {
            speed = 4;
            quanaoimage.sprite = spquanao[2];
        }
        if (lv == 4 && indexthutu < 4)
        {
            speed = 5;
            quanaoimage.sprite = spquanao[3];
        }

        // The cast truncates, so 3.7 seconds left shows as "3".
        texttimedemnguoc.text = ((int)timedemnguoc).ToString();
        // The countdown runs only between rounds. When it reaches zero it asks for new arrows,
        // shows the level panel and lets batd open the round one second later.
        if(datdauminigame == false)
        if(timedemnguoc>0)
        {
                timedemnguoc -= Time.deltaTime;
                if(timedemnguoc<=0)
                {
                    quayso = true;
                    pallv.SetActive(true);
                    StartCoroutine(batd());
                    panelbatdau.SetActive(false);
                }
        }
    }

    /// <summary>
    /// Start button handler: begins a four-second countdown and hides the button until a confirm
    /// method shows it again.
    /// </summary>
    public void butstart2()
    {
        timedemnguoc = 4;
        butstart.SetActive(false);
    }
    /// <summary>
    /// Starts a fresh session after one second with three hearts at level 1, then opens input and
    /// the bar.
    /// </summary>
    IEnumerator batd()
    {
        yield return new WaitForSeconds(1);
        tim = 3;
        lv = 1;
        datdauminigame = true;
        pallv.SetActive(false);
    }

    /// <summary>
    /// Win: sets the full rewards and writes them to the success panel with any buff applied. With
    /// dangbuffit3 set, 8500 becomes 8500 * 30 / 100 + 8500 = 11050, and experience 60 becomes 78.
    /// </summary>
    public void thanhcong()
    {
        datdauminigame = false;
        tiencong = 8500;
        trutheluc = 40;
        congkinhnghiem = 60;
        congnhannhen = 50;

        if(gamedata.dangbuffit1 == 1)
        {
            // Integer division truncates the 30% bonus. For 50 it is 15, giving 65.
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
        // The stamina cost has no buff and is shown with a minus sign.
        textthuong[1].text = "-" + trutheluc.ToString();
        hoanthanh.SetActive(true);
    }

    /// <summary>
    /// Loss: rewards are half of a win, and the stamina cost is the same. With buffs, 4250 becomes
    /// 5525, experience 30 becomes 39, and 25 becomes 32 because 7.5 truncates to 7.
    /// </summary>
    public void thatbai()
    {
        tiencong = 4250;
        trutheluc = 40;
        congkinhnghiem = 30;
        congnhannhen = 25;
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
            int kinhnghiem = congkinhnghiem * 30 / 100 + congkinhnghiem;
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
        // Stops the round and shows the failure panel, which leads to xacnhanthatbai.
        datdauminigame = false;
        palthatbai.SetActive(true);
    }


    /// <summary>
    /// Hides the red flash one second later; each mistake starts its own timer.
    /// </summary>
    IEnumerator dooff()
    {
        yield return new WaitForSeconds(1);
        paneldo.SetActive(false);
    }

    /// <summary>
    /// After two seconds it raises the level and resets the step. It shows the level panel for two
    /// more seconds, during which Update refreshes the level text, then reopens input with white
    /// arrows and a fresh roll.
    /// </summary>
    IEnumerator pallvoff()
    {
        yield return new WaitForSeconds(2);
        lv += 1;
        indexthutu = 0;
        pallv.SetActive(true);
        yield return new WaitForSeconds(2);
        pallv.SetActive(false);
        datdauminigame = true;
        imamuiten[0].color = Color.white;
        imamuiten[1].color = Color.white;
        imamuiten[2].color = Color.white;
        imamuiten[3].color = Color.white;
        quayso = true;
    }

    /// <summary>
    /// Removes one heart two seconds after a failure. With no hearts left the session ends through
    /// thatbai; otherwise the same level is retried after a two-second panel. indexthutu is reset
    /// here because a time-out can leave it below 4.
    /// </summary>
    IEnumerator pallvoffthatbai()
    {
        yield return new WaitForSeconds(2);
        tim -=1;
        if(tim <=0)
        {
            thatbai();
            pallv.SetActive(false);
            indexthutu = 0;
            dasai = false;
            imamuiten[0].color = Color.white;
            imamuiten[1].color = Color.white;
            imamuiten[2].color = Color.white;
            imamuiten[3].color = Color.white;
        }
        else
        {
            indexthutu = 0;
            pallv.SetActive(true);
            yield return new WaitForSeconds(2);
            pallv.SetActive(false);
            datdauminigame = true;
            imamuiten[0].color = Color.white;
            imamuiten[1].color = Color.white;
            imamuiten[2].color = Color.white;
            imamuiten[3].color = Color.white;
            quayso = true;
            dasai = false;
        }
    }

    /// <summary>
    /// Applies the rewards that thanhcong stored. It recomputes each buff from the current flags,
    /// so the result matches the panel only if the flags have not changed since it was shown.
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

        // Stamina is reduced by the fixed cost with no lower bound applied here.
        gamedata.theluc -= trutheluc;

        // Allows at most one level-up per call, and extra experience is dropped. For example, 90 +
        // 60 = 150 against maxexp 100 gives lv + 1, maxexp 120 and experience 0.
        if (gamedata.kinhnghiem >= gamedata.maxexp)
        {
            gamedata.lv += 1;
            gamedata.maxexp += 20;
            gamedata.kinhnghiem = 0;
        }
        // Resets the minigame for the next visit. The countdown is set to 0 so no round starts
        // until butstart2 is pressed again.
        imamuiten[0].color = Color.white;
        imamuiten[1].color = Color.white;
        imamuiten[2].color = Color.white;
        imamuiten[3].color = Color.white;
        tim = 3;
        indexthutu = 0;
        timedemnguoc = 0;
        lv = 1;
        butquit.SetActive(true);
        butstart.SetActive(true);
        indexbar = 0;
        // Plays the transition and leaves through chuyen2 after 1.5 seconds.
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen2());
    }
    /// <summary>
    /// Same reward and reset steps as xacnhanthanhcong, using the halved values set by thatbai, but
    /// it leaves through chuyen.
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
            gamedata.maxexp += 20;
            gamedata.kinhnghiem = 0;
        }

        imamuiten[0].color = Color.white;
        imamuiten[1].color = Color.white;
        imamuiten[2].color = Color.white;
        imamuiten[3].color = Color.white;
        tim = 3;
        indexthutu = 0;
        timedemnguoc = 0;
        lv = 1;
        butquit.SetActive(true);
        butstart.SetActive(true);
        indexbar = 0;
        palchuyencanh.SetTrigger("chuyencanh");
        StartCoroutine(chuyen());
    }
    /// <summary>
    /// After the transition, hides the minigame and shows the coin banner and coin objects.
    /// </summary>
    IEnumerator chuyen2()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        bannercoin.SetActive(true);
        coin.SetActive(true);
    }
    /// <summary>
    /// After the transition, hides the minigame, shows sawari and sets its sawarictrl indexcanh to
    /// 9.
    /// </summary>
    IEnumerator chuyen()
    {
        yield return new WaitForSeconds(1.5f);
        minigame.SetActive(false);
        sawari.SetActive(true);
        sawari.GetComponent<sawarictrl>().indexcanh = 9;
    }
}
