using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A penalty target. Clicking it flags a miss and takes one from tim, and an unclicked one removes
/// itself after three seconds.
/// </summary>
public class clickvong1 : MonoBehaviour
{
    public AudioSource click;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(off());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void OnMouseDown()
    {
        click.Play();
        minimassagegame.miss = true;
        minimassagegame.tim -= 1;
        Destroy(gameObject);
    }
     IEnumerator off()
    {
        yield return new WaitForSeconds(3);

        Destroy(gameObject);
    }
}
