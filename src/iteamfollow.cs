/*
 * Each frame moves both UI objects to the screen point of the parent's position plus offset, so
 * they follow it on screen.
 */
using UnityEngine;

public class iteamfollow : MonoBehaviour
{
    public GameObject fbut;
    public Vector3 offset;
    public GameObject anhiteam;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
       anhiteam.transform.position = Camera.main.WorldToScreenPoint(transform.parent.position + offset);
       fbut.transform.position = Camera.main.WorldToScreenPoint(transform.parent.position + offset);
    }
 
}
