/*
 * Title menu: it enables the load button only if a save flag is stored. It records new or loaded
 * game in the static gamedata.daluu before opening scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class introctrl : MonoBehaviour
{
    public Button butload;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the load button is
        // disabled.
        gamedata.daluu = PlayerPrefs.GetInt("daluu");
        if (gamedata.daluu == 1)
        {
            butload.interactable = true;
        }
        else
        {
            butload.interactable =false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void newgame()
    {
        // The next scene can read daluu to choose between a fresh start and loading.
        gamedata.daluu = 0;
        SceneManager.LoadScene(1);
    }
    public void loadgaem()
    {
        gamedata.daluu = 1;
        SceneManager.LoadScene(1);
    }
    public void uitgame()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
}
