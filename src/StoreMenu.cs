using UnityEngine;

public class StoreMenu : MonoBehaviour
{
    
    public GameObject mainMenu;
    public GameObject storeMenu;

    /// <summary>
    /// Hides the store panel and shows the main menu panel.
    /// </summary>
    public void MainMenu()
    {
        storeMenu.SetActive(false);
        mainMenu.SetActive(true);
    }

}
