/*
 * Picks one of five music objects at random on start and keeps exactly that one active every
 * frame.
 */
using UnityEngine;

public class audioctrl : MonoBehaviour
{
    public float indexmusic;
    public GameObject[] audi;
    void Start()
    {
        // The integer overload of Random.Range excludes the maximum, so this yields 1 to 5,
        // matching the five branches below. Whole numbers stored in a float compare exactly with
        // ==.
        indexmusic = UnityEngine.Random.Range(1, 6);
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame the chosen entry is activated and the other four deactivated, so audi needs
        // at least five elements. Outside code can change the track just by setting indexmusic.
        if (indexmusic == 1)
        {
            audi[0].SetActive(true);
            audi[1].SetActive(false);
            audi[2].SetActive(false);
            audi[3].SetActive(false);
            audi[4].SetActive(false);
        }
        if (indexmusic == 2)
        {
            audi[0].SetActive(false);
            audi[1].SetActive(true);
            audi[2].SetActive(false);
            audi[3].SetActive(false);
            audi[4].SetActive(false);
        }
        if (indexmusic == 3)
        {
            audi[0].SetActive(false);
            audi[1].SetActive(false);
            audi[2].SetActive(true);
            audi[3].SetActive(false);
            audi[4].SetActive(false);
        }
        if (indexmusic == 4)
        {
            audi[0].SetActive(false);
            audi[1].SetActive(false);
            audi[2].SetActive(false);
            audi[3].SetActive(true);
            audi[4].SetActive(false);
        }
        if (indexmusic == 5)
        {
            audi[0].SetActive(false);
            audi[1].SetActive(false);
            audi[2].SetActive(false);
            audi[3].SetActive(false);
            audi[4].SetActive(true);
        }
    }
}
