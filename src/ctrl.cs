using UnityEngine;

/// <summary>
/// Component with no behaviour; both Start and Update are empty.
/// </summary>
public class ctrl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
