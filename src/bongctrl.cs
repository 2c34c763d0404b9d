/*
 * Removes its own object 0.1 seconds after the player presses F while overlapping it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bongctrl : MonoBehaviour
{
    private bool dacham;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame of the press, so each press starts at most one
        // removal coroutine.
        if(dacham == true && Input.GetKeyDown(KeyCode.F))
        {
            StartCoroutine(off());
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders tagged "player" arm or disarm the F key.
        if(collision.CompareTag("player"))
        {
            dacham = true;
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("player"))
        {
            dacham = false;
        }
    }
    IEnumerator off()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
}
