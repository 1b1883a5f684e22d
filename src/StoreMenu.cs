/*
 * Initializes the Soomla store with SoomlaAssets on Start, and switches from the store panel back
 * to the main menu.
 */
using UnityEngine;
using Soomla.Store;

public class StoreMenu : MonoBehaviour
{
    
    public GameObject mainMenu;
    public GameObject storeMenu;

    void Start()
    {
        SoomlaStore.Initialize(new SoomlaAssets());
    }

    public void MainMenu()
    {
        storeMenu.SetActive(false);
        mainMenu.SetActive(true);
    }

}
