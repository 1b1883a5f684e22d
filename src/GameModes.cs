/*
 * Menu button handlers: MainMenu swaps the game mode panel for the main menu, and Default and
 * OldMovie turn the camera's OldFilmEffect off or on.
 */
using UnityEngine;

public class GameModes : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject cam;
    public GameObject mainMenu;
    public GameObject gameMode;

     void Start()
    {

    }
    public void MainMenu()
    {
        gameMode.SetActive(false);
        mainMenu.SetActive(true);

    }
    public void Default()
    {
        cam.GetComponent<OldFilmEffect>().enabled = false;
    }
    public void OldMovie()
    {
        cam.GetComponent<OldFilmEffect>().enabled = true;
    }
}
