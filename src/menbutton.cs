using UnityEngine;

public class menbutton : MonoBehaviour
{
    public Vector3 offset;
    public GameObject anhiteam;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
       // Same screen projection as iteamfollow, applied to one UI object. It needs a parent and a
       // MainCamera-tagged camera.
       anhiteam.transform.position = Camera.main.WorldToScreenPoint(transform.parent.position + offset);
    }
}
