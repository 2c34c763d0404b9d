using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A clickable target for minimassagegame. A hit scores a point, and an unclicked target removes
/// itself after three seconds.
/// </summary>
public class clickvong : MonoBehaviour
{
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
        // Random.Range with int arguments excludes the upper bound, so indextay gets 1 to 4.
        minimassagegame.indextay = Random.Range(1, 5);
        minimassagegame.chuan = true;
        minimassagegame.point += 1;
        Destroy(gameObject);
    }
     IEnumerator off()
    {
        yield return new WaitForSeconds(3);

        Destroy(gameObject);
    }
}
