/*
 * Runs a character selection screen for twelve characters, each at one index from 0 to 11. The
 * shown model is changed with Back, Next or select, and the buy button appears only for a locked
 * character. Index 0 is always owned, and every other index has an unlock flag in PlayerPrefs. Buy
 * takes 500 coins from the stored balance, writes the unlock flag and reloads all flags. For an
 * owned selection, MainMenu swaps the main-menu figure and spawns a new Player, then starts the
 * camera move that Update runs each frame. The shared state is selectionIndex, which indexes
 * models, characterNames, players and mainMenuCharacters together, and characterAnimation, which
 * picks the character Update animates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterCreation : MonoBehaviour 
{
    /// <summary>
    /// Each field is filled by a tag lookup ("character1" to "character12") when its index is
    /// reached in Start, Back or Next. Update only reads the field matching characterAnimation, and
    /// that number is set in the same branch as the lookup.
    /// </summary>
    GameObject character1;
    GameObject character2;
    GameObject character3;
    GameObject character4;
    GameObject character5;
    GameObject character6;
    GameObject character7;
    GameObject character8;
    GameObject character9;
    GameObject character10;
    GameObject character11;
    GameObject character12;
    /// <summary>
    /// Equals selectionIndex + 1, so index 0 gives 1 and index 11 gives 12. Back and Next keep it
    /// in step, but select does not, so after select Update keeps animating the earlier character.
    /// </summary>
    int characterAnimation = 1;
    /// <summary>
    /// Display names in selection order: entry i is shown for selectionIndex i. Its twelve entries
    /// match Next's upper bound of 11.
    /// </summary>
    string[] characterNames = new string[]
    {"Howdy", "Oii", "Heeha", "Sheesha", "Cowboy", "Cowgirl", "Clown", "Dancer", "Hero", "Villan", "King", "Queen"};

    /// <summary>
    /// Main-menu figures indexed like models. MainMenu turns one on and the other eleven off, so at
    /// least twelve must be assigned.
    /// </summary>
    public GameObject[] mainMenuCharacters;
    public Text characterNameText;
    public GameObject home;
    public GameObject back;
    public bool bought;
    float existingCoins;
    public GameObject buy;
    public GameObject buyCoins;
    public GameObject store;
    /// <summary>
    /// Unlock flags for indices 1 to 11 (player2 is index 1, player12 is index 11), loaded from
    /// PlayerPrefs with default 0. Buy only writes 1. Back and Next show the buy button when a flag
    /// is 0, and MainMenu accepts a character when it is 1.
    /// </summary>
    float player2;
    float player3;
    float player4;
    float player5;
    float player6;
    float player7;
    float player8;
    float player9;
    float player10;
    float player11;
    float player12;
    Vector3 cameraStartPosition;
    /// <summary>
    /// Found by the Player tag in Start, then replaced by a new instance each time MainMenu accepts
    /// a selection.
    /// </summary>
    GameObject player;
    /// <summary>
    /// Prefabs indexed by selectionIndex. MainMenu spawns players[selectionIndex] at
    /// characterStartPosition.
    /// </summary>
    public GameObject[] players;
    public GameObject characterStartPosition;
    /// <summary>
    /// Path units per second for the camera move in Update.
    /// </summary>
    public float speed = 20f;
    public Transform startMarker;
    public Transform endMarker;
    /// <summary>
    /// MainMenu resets startTime so the timed move starts at the button press. journeyLength is
    /// measured once in Start, so moving the markers later changes the endpoints but not the
    /// timing.
    /// </summary>
    float startTime;
    float journeyLength;
    /// <summary>
    /// Start sets this false and MainMenu sets it true. While it is true, Update sets the main
    /// camera position every frame.
    /// </summary>
    public bool shouldRotateCameraTowardsMainMenu;
    public GameObject mainMenu;
    public MainMenu mainMenuScript;
    public GameObject characterSelection;
    /// <summary>
    /// Direct children of this object in hierarchy order. A child's list position is its
    /// selectionIndex, so the child order must match characterNames, players and
    /// mainMenuCharacters.
    /// </summary>
    List<GameObject> models;
    /// <summary>
    /// Index of the model now shown. It is public, and Start uses its current value to pick the
    /// first model to show.
    /// </summary>
    public int selectionIndex;
    int increment;

    /// <summary>
    /// Caches scene objects, loads the unlock flags and coin balance, and leaves only the model at
    /// selectionIndex visible. Back, Next, Buy and MainMenu all depend on models and the flags set
    /// up here.
    /// </summary>
    void Start()
    {
        // Only character1 is looked up here because characterAnimation starts at 1; the others are
        // found when Back or Next reaches them.
        character1 = GameObject.FindGameObjectWithTag("character1");
        player = GameObject.FindGameObjectWithTag("Player");
        // Same text as characterNames[0].
        characterNameText.text = "Howdy";

        // Index 0 has no unlock flag and costs nothing, so its buy button starts hidden.
        if(selectionIndex == 0)
        {
            buy.SetActive(false);
        }

        // A missing key reads as 0, so on first run every character except index 0 counts as
        // locked.
        player2 = PlayerPrefs.GetInt(SharedPreferences.player2, 0);
        player3 = PlayerPrefs.GetInt(SharedPreferences.player3, 0);
        player4 = PlayerPrefs.GetInt(SharedPreferences.player4, 0);
        player5 = PlayerPrefs.GetInt(SharedPreferences.player5, 0);
        player6 = PlayerPrefs.GetInt(SharedPreferences.player6, 0);
        player7 = PlayerPrefs.GetInt(SharedPreferences.player7, 0);
        player8 = PlayerPrefs.GetInt(SharedPreferences.player8, 0);
        player9 = PlayerPrefs.GetInt(SharedPreferences.player9, 0);
        player10 = PlayerPrefs.GetInt(SharedPreferences.player10, 0);
        player11 = PlayerPrefs.GetInt(SharedPreferences.player11, 0);
        player12 = PlayerPrefs.GetInt(SharedPreferences.player12, 0);

        // Kept as a float but always saved back with an int cast, so the balance in PlayerPrefs
        // stays a whole number. Buy reads it again, as Score and AdsManager add to PlayerPrefs.
        existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);

        models = new List<GameObject>();
        // Iterating a Transform visits its direct children in order, so models[0] is the first
        // child. Every child is hidden first so that only the one at selectionIndex is turned on
        // below.
        foreach (Transform t in transform)
        {
            models.Add(t.gameObject);
            t.gameObject.SetActive(false);
        }
        // Throws if selectionIndex is not less than the number of children.
        models[selectionIndex].SetActive(true);

        // The camera stays where it is until MainMenu sets this flag.
        shouldRotateCameraTowardsMainMenu = false;
        startTime = Time.time;
        // For example, markers 10 units apart give journeyLength 10, which Update divides by.
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    /// <summary>
    /// Each frame, plays one animation state on the character matching characterAnimation. Once
    /// MainMenu has started the move, it also places the main camera on the line from startMarker
    /// to endMarker.
    /// </summary>
    void Update()
    {
        // Each branch plays a fixed state by name. Characters 10, 11 and 12 reuse the state of
        // character 1.
        if(characterAnimation == 1)
        {
            character1.GetComponent<Animator>().Play("GrenadeThrow");
        }
        else if(characterAnimation == 2)
        {
            character2.GetComponent<Animator>().Play("Idle_SexyDance");
        }
        else if(characterAnimation == 3)
        {
            character3.GetComponent<Animator>().Play("Idle_HandOnHips");
        }
        else if(characterAnimation == 4)
        {
            character4.GetComponent<Animator>().Play("Idle_CheckWatch");
        }
        else if(characterAnimation == 5)
        {
            character5.GetComponent<Animator>().Play("Idle_Smoking");
        }
        else if(characterAnimation == 6)
        {
            character6.GetComponent<Animator>().Play("Salute");
        }
        else if(characterAnimation == 7)
        {
            character7.GetComponent<Animator>().Play("Crouch_Down");
        }
        else if(characterAnimation == 8)
        {
            character8.GetComponent<Animator>().Play("Idle_SittingOnGround");
        }
        else if(characterAnimation == 9)
        {
            character9.GetComponent<Animator>().Play("Idle_WipeMouth");
        }
        else if(characterAnimation == 10)
        {
            character10.GetComponent<Animator>().Play("GrenadeThrow");
        }
        else if(characterAnimation == 11)
        {
            character11.GetComponent<Animator>().Play("GrenadeThrow");
        }
        else if(characterAnimation == 12)
        {
            character12.GetComponent<Animator>().Play("GrenadeThrow");
        }

        if (shouldRotateCameraTowardsMainMenu)
        {
            // The position follows elapsed time, not per-frame steps. With speed 20 and
            // journeyLength 10, after 0.25 s distCovered is 5 and fracJourney is 0.5, so the
            // camera is halfway. From 0.5 s on, fracJourney passes 1, Vector3.Lerp clamps it, and
            // the camera stays at endMarker while the flag is true.
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;

            Camera.main.transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
        }
    }

    /// <summary>
    /// Moves the selection one step left, stopping at 0, then refreshes the animated character and
    /// the buy button for the new index. It matches Next except for the bound.
    /// </summary>
    public void Back()
    {
        // Both prompts are hidden first. The buy button comes back below only for a locked
        // character.
        buyCoins.SetActive(false);
        buy.SetActive(false);

        // At index 0 nothing moves, but the refresh steps below still run.
        if (selectionIndex > 0)
        {
            models[selectionIndex].SetActive(false);
            selectionIndex--;
            models[selectionIndex].SetActive(true);
            characterNameText.text = characterNames [selectionIndex];
        }

        // The tag is "character" followed by selectionIndex + 1; for example, index 3 gives
        // characterAnimation 4 and tag "character4". GameObject.FindGameObjectWithTag returns only
        // active objects, so the tagged character must be active when this runs.
        if(selectionIndex == 0)
        {
            characterAnimation = 1;
            character1 = GameObject.FindGameObjectWithTag("character1");
        }
        else if(selectionIndex == 1)
        {
            characterAnimation = 2;
            character2 = GameObject.FindGameObjectWithTag("character2");
        }
        else if(selectionIndex == 2)
        {
            characterAnimation = 3;
            character3 = GameObject.FindGameObjectWithTag("character3");
        }
        else if(selectionIndex == 3)
        {
            characterAnimation = 4;
            character4 = GameObject.FindGameObjectWithTag("character4");
        }
        else if(selectionIndex == 4)
        {
            characterAnimation = 5;
            character5 = GameObject.FindGameObjectWithTag("character5");
        }
        else if(selectionIndex == 5)
        {
            characterAnimation = 6;
            character6 = GameObject.FindGameObjectWithTag("character6");
        }
        else if(selectionIndex == 6)
        {
            characterAnimation = 7;
            character7 = GameObject.FindGameObjectWithTag("character7");
        }
        else if(selectionIndex == 7)
        {
            characterAnimation = 8;
            character8 = GameObject.FindGameObjectWithTag("character8");
        }
        else if(selectionIndex == 8)
        {
            characterAnimation = 9;
            character9 = GameObject.FindGameObjectWithTag("character9");
        }
        else if(selectionIndex == 9)
        {
            characterAnimation = 10;
            character10 = GameObject.FindGameObjectWithTag("character10");
        }
        else if(selectionIndex == 10)
        {
            characterAnimation = 11;
            character11 = GameObject.FindGameObjectWithTag("character11");
        }
        else if(selectionIndex == 11)
        {
            characterAnimation = 12;
            character12 = GameObject.FindGameObjectWithTag("character12");
        }

        // An owned character (flag 1) matches no branch, so buy stays hidden from the reset above.
        // For example, index 2 with player3 at 0 shows buy, and with player3 at 1 leaves it off.
        if(selectionIndex == 0)
        {
            buy.SetActive(false);
        }
        else if(selectionIndex == 1 && player2 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 2 && player3 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 3 && player4 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 4 && player5 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 5 && player6 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 6 && player7 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 7 && player8 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 8 && player9 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 9 && player10 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 10 && player11 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 11 && player12 == 0)
        {
            buy.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the selection one step right, stopping at 11, the last index of characterNames, so
    /// models needs at least twelve children for that step. The rest repeats Back's animation
    /// lookup and buy-button rule for the new index.
    /// </summary>
    public void Next()
    {
        buyCoins.SetActive(false);
        buy.SetActive(false);

        // At 11 the index stays the same and only the refresh below runs.
        if (selectionIndex < 11)
        {
            models[selectionIndex].SetActive(false);
            selectionIndex++;
            models[selectionIndex].SetActive(true);
            characterNameText.text = characterNames [selectionIndex];
        }

        // Same mapping from index to characterAnimation and tag as in Back.
        if(selectionIndex == 0)
        {
            characterAnimation = 1;
            character1 = GameObject.FindGameObjectWithTag("character1");
        }
        else if(selectionIndex == 1)
        {
            characterAnimation = 2;
            character2 = GameObject.FindGameObjectWithTag("character2");
        }
        else if(selectionIndex == 2)
        {
            characterAnimation = 3;
            character3 = GameObject.FindGameObjectWithTag("character3");
        }
        else if(selectionIndex == 3)
        {
            characterAnimation = 4;
            character4 = GameObject.FindGameObjectWithTag("character4");
        }
        else if(selectionIndex == 4)
        {
            characterAnimation = 5;
            character5 = GameObject.FindGameObjectWithTag("character5");
        }
        else if(selectionIndex == 5)
        {
            characterAnimation = 6;
            character6 = GameObject.FindGameObjectWithTag("character6");
        }
        else if(selectionIndex == 6)
        {
            characterAnimation = 7;
            character7 = GameObject.FindGameObjectWithTag("character7");
        }
        else if(selectionIndex == 7)
        {
            characterAnimation = 8;
            character8 = GameObject.FindGameObjectWithTag("character8");
        }
        else if(selectionIndex == 8)
        {
            characterAnimation = 9;
            character9 = GameObject.FindGameObjectWithTag("character9");
        }
        else if(selectionIndex == 9)
        {
            characterAnimation = 10;
            character10 = GameObject.FindGameObjectWithTag("character10");
        }
        else if(selectionIndex == 10)
        {
            characterAnimation = 11;
            character11 = GameObject.FindGameObjectWithTag("character11");
        }
        else if(selectionIndex == 11)
        {
            characterAnimation = 12;
            character12 = GameObject.FindGameObjectWithTag("character12");
        }

        // Same rule as in Back: buy appears only when the new index's flag is 0.
        if(selectionIndex == 0)
        {
            buy.SetActive(false);
        }
        else if(selectionIndex == 1 && player2 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 2 && player3 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 3 && player4 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 4 && player5 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 5 && player6 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 6 && player7 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 7 && player8 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 8 && player9 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 9 && player10 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 10 && player11 == 0)
        {
            buy.SetActive(true);
        }
        else if(selectionIndex == 11 && player12 == 0)
        {
            buy.SetActive(true);
        }
    }

    /// <summary>
    /// Charges 500 coins to unlock the current character. A balance below 500 opens the buy-coins
    /// prompt instead.
    /// </summary>
    public void Buy()
    {
        existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
        if(existingCoins < 500)
        {
            buyCoins.SetActive(true);
        }

        // Each branch needs enough coins and a matching index, so index 0 with 500 or more does
        // nothing. The flag is not checked here; the button is shown only for locked characters.
        // For example, 1200 coins at index 4 sets player5 to 1 and stores 700.
        if(existingCoins >= 500 && selectionIndex == 1)
        {
            PlayerPrefs.SetInt (SharedPreferences.player2, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            // Reading the value back keeps the field equal to the stored whole number.
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 2)
        {
            PlayerPrefs.SetInt (SharedPreferences.player3, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 3)
        {
            PlayerPrefs.SetInt (SharedPreferences.player4, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 4)
        {
            PlayerPrefs.SetInt (SharedPreferences.player5, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 5)
        {
            PlayerPrefs.SetInt (SharedPreferences.player6, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 6)
        {
            PlayerPrefs.SetInt (SharedPreferences.player7, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 7)
        {
            PlayerPrefs.SetInt (SharedPreferences.player8, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 8)
        {
            PlayerPrefs.SetInt (SharedPreferences.player9, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 9)
        {
            PlayerPrefs.SetInt (SharedPreferences.player10, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 10)
        {
            PlayerPrefs.SetInt (SharedPreferences.player11, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }
        else if(existingCoins >= 500 && selectionIndex == 11)
        {
            PlayerPrefs.SetInt (SharedPreferences.player12, 1);
            existingCoins = existingCoins - 500;
            PlayerPrefs.SetInt (SharedPreferences.existingCoins, (int)existingCoins);
            existingCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins);
            buy.SetActive(false);
        }

        // All flags are reloaded so Back, Next and MainMenu see the new unlock without a restart.
        // For example, after buying index 4, player5 becomes 1 and MainMenu will accept that
        // character.
        player2 = PlayerPrefs.GetInt(SharedPreferences.player2, 0);
        player3 = PlayerPrefs.GetInt(SharedPreferences.player3, 0);
        player4 = PlayerPrefs.GetInt(SharedPreferences.player4, 0);
        player5 = PlayerPrefs.GetInt(SharedPreferences.player5, 0);
        player6 = PlayerPrefs.GetInt(SharedPreferences.player6, 0);
        player7 = PlayerPrefs.GetInt(SharedPreferences.player7, 0);
        player8 = PlayerPrefs.GetInt(SharedPreferences.player8, 0);
        player9 = PlayerPrefs.GetInt(SharedPreferences.player9, 0);
        player10 = PlayerPrefs.GetInt(SharedPreferences.player10, 0);
        player11 = PlayerPrefs.GetInt(SharedPreferences.player11, 0);
        player12 = PlayerPrefs.GetInt(SharedPreferences.player12, 0);
    }

    /// <summary>
    /// Switches to the store: closes the coins prompt, shows the store and back button, and hides
    /// the home button and selection screen. BackToCharacterSelection undoes only the store and
    /// selection panel changes, so home stays hidden and back stays shown.
    /// </summary>
    public void BuyCoins()
    {
        buyCoins.SetActive(false);
        store.SetActive(true);
        home.SetActive(false);
        back.SetActive(true);
        characterSelection.SetActive(false);
    }

    public void BackToCharacterSelection()
    {
        store.SetActive(false);
        characterSelection.SetActive(true);
    }

    /// <summary>
    /// Confirms the choice and returns to the main menu. An owned choice swaps the main-menu figure
    /// and respawns the player. A locked choice skips that, so the earlier player and figure stay.
    /// In both cases the camera move starts, the selection screen hides, and the menu panel appears
    /// after 1.3 seconds.
    /// </summary>
    public void MainMenu()
    {
        // Resetting startTime starts Update's elapsed time at this call, so the camera begins at
        // startMarker.
        startTime = Time.time;
        shouldRotateCameraTowardsMainMenu = true;

        // Index 0 needs no flag; every other index needs its flag to equal 1.
        if(selectionIndex == 0)
        {
            // Only the figure at selectionIndex is left on.
            mainMenuCharacters[0].SetActive(true);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            // The old player is hidden and untagged before the replacement is tagged "Player", so
            // a lookup by the Player tag does not return the old object.
            player.SetActive(false);
            player.tag = "Untagged";

            // The new player spawns at characterStartPosition with no rotation. The previous one
            // is only deactivated, not destroyed, so it remains in the scene.
            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 1 && player2 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(true);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 2 && player3 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(true);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 3 && player4 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(true);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 4 && player5 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(true);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 5 && player6 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(true);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 6 && player7 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(true);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 7 && player8 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(true);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 8 && player9 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(true);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 9 && player10 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(true);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 10 && player11 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(true);
            mainMenuCharacters[11].SetActive(false);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }
        else if(selectionIndex == 11 && player12 == 1)
        {
            mainMenuCharacters[0].SetActive(false);
            mainMenuCharacters[1].SetActive(false);
            mainMenuCharacters[2].SetActive(false);
            mainMenuCharacters[3].SetActive(false);
            mainMenuCharacters[4].SetActive(false);
            mainMenuCharacters[5].SetActive(false);
            mainMenuCharacters[6].SetActive(false);
            mainMenuCharacters[7].SetActive(false);
            mainMenuCharacters[8].SetActive(false);
            mainMenuCharacters[9].SetActive(false);
            mainMenuCharacters[10].SetActive(false);
            mainMenuCharacters[11].SetActive(true);

            player.SetActive(false);
            player.tag = "Untagged";

            player = Instantiate(players[selectionIndex], characterStartPosition.transform.position, Quaternion.identity);
            player.tag = "Player";
        }

        // Set false here while this class's own camera flag was set true above. Both run even when
        // a locked character was left selected.
        mainMenuScript.shouldRotateCameraTowardsCharacters = false;
        // The main menu panel is delayed 1.3 s while the camera moves. At speed 20 that is up to
        // 26 path units, capped by Lerp at the marker distance.
        StartCoroutine(mainMenuRoutine());
        characterSelection.SetActive(false);
    }

    IEnumerator mainMenuRoutine()
    {
        // WaitForSeconds counts scaled game time, so a changed time scale also changes this delay.
        yield return new WaitForSeconds(1.3f);
        mainMenu.SetActive(true);
    }

    /// <summary>
    /// Jumps straight to a given index and saves it under characterID; no other method here writes
    /// that key. It does not update the name text, characterAnimation or buy button. The index must
    /// be within models or the list access throws.
    /// </summary>
    public void select(int index)
    {
        models[selectionIndex].SetActive(false);
        selectionIndex = index;
        models[selectionIndex].SetActive(true);
        PlayerPrefs.SetInt(SharedPreferences.characterID, selectionIndex);
    }
}
