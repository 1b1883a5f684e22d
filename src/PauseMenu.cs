/*
 * Drives the pause, resume, restart and return-to-main-menu flows of the runner. Update pauses on
 * Escape by freezing the player's Animator, movement and swipe input and swapping the game view
 * for the pause menu. Resume re-enables the saved control scheme and, after a three-second
 * countdown coroutine, restarts the animation and scoring. Restart and pMainMenu both reset the
 * player (removing a ridden bike child, restoring collider height and gravity, moving it to the
 * menu spot), destroy every tagged patch, end marker, obstacle and coin, and have GeneratorScript
 * lay down fresh patches. soundManager is looked up only in OnEnable, so every music call relies
 * on that having run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {

    public GameObject characterStartPosition;
    public GameObject gameManager;
    public GameObject gameOverMenu;
    public GameObject pauseMenu;
    public GameObject mainMenu;
    public GameObject player;
    public GameObject gameView;
    private GameObject soundManager;
    public GameObject[] patch;
    public GeneratorScript GS;
    public Score score;
    public GameObject obstacleDestroyer;
    public GameObject counter;

    public GameObject mainMenuCharacterPosition;
    public GameObject mainMenuCameraPosition;

    /// <summary>
    /// Repeats the player lookup done in OnEnable and also caches the GeneratorScript on the object
    /// tagged gamemanager, which Restart and pMainMenu use to rebuild the track.
    /// </summary>
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        GS = GameObject.FindGameObjectWithTag("gamemanager").GetComponent<GeneratorScript>();
    }

    public void Resume()
    {
        // The stored control choice picks which input component to wake: 0, also the default when
        // nothing is saved, means swipe, and any other value means on-screen buttons.
        if(PlayerPrefs.GetInt(SharedPreferences.controlCheck, 0) == 0)
        {
            player.GetComponent<Swipe4>().enabled = true;
        }
        else
        {
            player.GetComponent<ButtonsControl>().enabled = true;
        }
        pauseMenu.SetActive(false);
        gameView.SetActive(true);
        counter.SetActive(true);
        // Animation and scoring restart only after the delay, while the counter shown on the line
        // above runs.
        StartCoroutine(gameNotOver());
    }

    IEnumerator gameNotOver()
    {
        // The Animator was disabled by the pause in Update, so the player stays frozen until these
        // three seconds pass.
        yield return new WaitForSeconds(3);
        player.GetComponent<Animator>().enabled = true;
        player.GetComponent<Animator>().SetFloat("Speed_f", 1.0f);
        player.GetComponent<Animator>().SetBool("Static_b", false);
        score.notGameOver();
    }

    /// <summary>
    /// Destroys every object under each of four obstacle tags; coins are removed separately by
    /// DestroyCoins.
    /// </summary>
    public void DestroyObstacles()
    {
        GameObject[] obstacles = GameObject.FindGameObjectsWithTag("obstacles");
        foreach (GameObject currentObstacle in obstacles)
        {
            Destroy(currentObstacle);
        }
        GameObject[] container = GameObject.FindGameObjectsWithTag("Container");
        foreach (GameObject currentObstacle in container)
        {
            Destroy(currentObstacle);
        }
        GameObject[] bolder = GameObject.FindGameObjectsWithTag("Pillar");
        foreach (GameObject currentObstacle in bolder)
        {
            Destroy(currentObstacle);
        }
        GameObject[] bike = GameObject.FindGameObjectsWithTag("Bike");
        foreach (GameObject currentObstacle in bike)
        {
            Destroy(currentObstacle);
        }
    }

    public void DestroyCoins()
    {
        GameObject[] coins = GameObject.FindGameObjectsWithTag("coins");
        foreach (GameObject currentCoin in coins)
        {
            Destroy(currentCoin);
        }
    }

    public void WaitForMainMenu()
    {
        StartCoroutine(MainMenuWait());
    }

    IEnumerator MainMenuWait()
    {
        // A zero-second wait still suspends the coroutine once, so the menu music and animations
        // start on a later frame than the reset done in pMainMenu.
        yield return new WaitForSeconds(0f);
        soundManager.GetComponent<SoundManager>().PlayMainAudioBackgroundMusic(SoundManager.BackgroundMusicType.MAIN_MENU);
        mainMenu.SetActive(true);
        GS.GetComponent<MainMenu>().RunMainMenuAnimations();
    }

    public void pMainMenu()
    {
        // A seventh child is the bike that PlayerMove parents to the player on pickup, so it is
        // removed before the character is shown on the menu.
        if (player.transform.childCount > 6)
        {
            Destroy(player.transform.GetChild(6).gameObject);
        }
        Camera.main.GetComponent<smooth_follow>().enabled = false;
        gameManager.GetComponent<SpawnObstacles>().enabled = false;
        // This component disables itself here, so its Update no longer reacts to Escape while the
        // main menu is open.
        gameManager.GetComponent<PauseMenu>().enabled = false;
        gameManager.GetComponent<GameView>().enabled = false;
        gameOverMenu.SetActive(false);
        gameView.SetActive(false);
        pauseMenu.SetActive(false);
        score.startingScore();
        score.gameOver();
        player.GetComponent<Animator>().enabled = true;
        player.GetComponent<Animator>().Play("Idle");
        player.GetComponent<Rigidbody>().useGravity = true;
        var size = player.GetComponent<BoxCollider>().size;
        // Restores the 3.5 height used on foot; PlayerMove raises it to 7 while riding.
        player.GetComponent<BoxCollider>().size = new Vector3(size.x, 3.5f, size.z);
        player.transform.position = mainMenuCharacterPosition.transform.position;
        player.transform.rotation = mainMenuCharacterPosition.transform.rotation;
        Camera.main.transform.position = mainMenuCameraPosition.transform.position;
        Camera.main.transform.rotation = mainMenuCameraPosition.transform.rotation;
        GameObject[] pat = GameObject.FindGameObjectsWithTag("patch");
        foreach (GameObject currentPatch in pat)
        {
            Destroy(currentPatch);
        }
        GameObject end = GameObject.FindGameObjectWithTag("end");
        Destroy(end);
        GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().HideAdmobBannaer();
        DestroyObstacles();
        DestroyCoins();
        // Old patches and the end marker are destroyed above before the new initial patches are
        // built.
        GS.InstantiateInitailPatches();
        soundManager.GetComponent<SoundManager>().StopSecondayAudioBackgroundMusic();
        WaitForMainMenu();
    }

    public void Restart()
    {

        pauseMenu.SetActive(false);
        gameOverMenu.SetActive(false);
        gameView.SetActive(true);
        score.startingScore();
        score.notGameOver();
        if (player.transform.childCount > 6)
        {
            Destroy(player.transform.GetChild(6).gameObject);
        }
        player.GetComponent<Animator>().enabled = true;
        // PlayerMove is re-enabled half a second later through InvokePlayerMovement, which also
        // zeroes its speed timer.
        Invoke("InvokePlayerMovement", 0.5f);
        player.GetComponent<Animator>().Play("Idle");
        player.GetComponent<Animator>().SetBool("isHit", false);
        player.GetComponent<Animator>().SetBool("Static_b", false);
        player.GetComponent<Animator>().SetFloat("Speed_f", 1.0f);
        player.GetComponent<Rigidbody>().useGravity = true;
        var size = player.GetComponent<BoxCollider>().size;
        player.GetComponent<BoxCollider>().size = new Vector3(size.x, 3.5f, size.z);
        player.transform.position = mainMenuCharacterPosition.transform.position;
        player.transform.rotation = mainMenuCharacterPosition.transform.rotation;
        player.GetComponent<RayCastMovement>().enabled = true;
        if (PlayerPrefs.GetInt(SharedPreferences.controlCheck, 0) == 0)
        {
            player.GetComponent<Swipe4>().enabled = true;
        }
        else
        {
            player.GetComponent<ButtonsControl>().enabled = true;
        }
        GameObject[] pat = GameObject.FindGameObjectsWithTag("patch");
        foreach (GameObject currentPatch in pat)
        {
            Destroy(currentPatch);
        }
        GameObject end = GameObject.FindGameObjectWithTag("end");
        Destroy(end);
        DestroyObstacles();
        DestroyCoins();
        // Zeroes GeneratorScript's patch count before the initial patches are rebuilt.
        GS.noOfPatches = 0;
        GS.InstantiateInitailPatches();
        obstacleDestroyer.GetComponent<ObstaclesDestroyer>().enabled = true;
        gameManager.GetComponent<SpawnObstacles>().enabled = true;
        gameManager.GetComponent<SpawnObstacles>().allowSpawningObstacles = true;
        soundManager.GetComponent<SoundManager>().StopSecondayAudioBackgroundMusic();
    }

    //instructions provided here avoids fast character while restarting game
    void InvokePlayerMovement()
    {
        player.GetComponent<PlayerMove>().enabled = true;
        // Enabling PlayerMove on the line above runs its OnEnable, which sets this timer to 11;
        // overwriting it with 0 here keeps the player at speed1 for the first 120 seconds.
        player.GetComponent<PlayerMove>().timeToIncreaseSpeed = 0;
    }

    void OnEnable()
    {
        soundManager = GameObject.FindGameObjectWithTag("SoundManager");
        player = GameObject.FindGameObjectWithTag("Player");
    }
    void Update()
    {
        // GetKey is true on each frame Escape is held, so this pause block runs again on every
        // such frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            player.GetComponent<Animator>().enabled = false;
            player.GetComponent<PlayerMove>().enabled = false;
            player.GetComponent<Swipe4>().enabled = false;
            player.GetComponent<Animator>().SetFloat("Speed_f", 0.0f);
            gameView.SetActive(false);
            pauseMenu.SetActive(true);
            counter.GetComponent<Counter>().enabled = true;
            score.gameOver();
        }
    }
}
