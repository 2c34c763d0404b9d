using UnityEngine;

/// <summary>
/// The component on the sawari object. indexcanh (1 to 11) picks the scene that shows; the others
/// hide, and 0 shows none.
/// </summary>
public class sawarictrl : MonoBehaviour
{
    public int indexcanh;
    public GameObject[] canh;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < canh.Length; i++)
        {
            canh[i].SetActive(i == indexcanh - 1);
        }
    }
}
