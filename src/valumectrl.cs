using UnityEngine;

public class valumectrl : MonoBehaviour
{
    // Start is called before the first frame update
    public UnityEngine.UI.Slider slivume;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame. AudioListener.volume expects 0 to 1.
        AudioListener.volume = slivume.value;
    }
}
