/*
 * Runs the player forward each frame at one of three speeds chosen from an elapsed-time counter,
 * keeps three lane marker cubes level with the player, and handles every contact during a run.
 * Touching a Bike mounts it as a child of the player; while mounted, a fence, obstacle or crossing
 * car costs the bike instead of the run. Without a bike, those hits disable movement and input,
 * stop spawning and scoring, and start ShowPolice, which posts the stored high score and shows the
 * game-over menu two seconds later, sometimes with an ad. Coins and keys are destroyed on contact
 * and counted through Score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Set when a Bike is mounted; null or inactive means the player is on foot, which decides how
    /// collisions are handled.
    /// </summary>
    private GameObject bike;
    /// <summary>
    /// Mirrors the saved vibration setting: 1 vibrates on hits, 0 does not.
    /// </summary>
    private int vibrationCheck;
    public GameObject gameView;
    private GameObject gameManager;
    public GameObject booster;
    public GameObject gameOverMenu;
    private GameObject player;
    public BoxCollider bikeCollider;
    public BoxCollider playerCollider;
    private GameObject coins;
    public Score score;
    public bool gameOver;
    public GameObject obstacleDestroyer;
    public float timeToIncreaseSpeed;
    public float speed1 = 20f;
    public float speed2 = 23f;
    public float speed3 = 26f;
    public bool vibrate;
    
    public GameObject leftCube;
    public GameObject rightCube;
    public GameObject centerCube;
    private GameObject soundManager;
    /// <summary>
    /// Set by ShowPolice so later contacts in the same run cannot trigger a second game over; reset
    /// in Start and OnEnable.
    /// </summary>
    private bool isGameOver;
    private float playerZPosition;
    /// <summary>
    /// Player position saved on mounting, so its y can be restored when the bike is lost.
    /// </summary>
    private Vector3 playerRunningPosition;

   

    /// <summary>
    /// Flips between 0 and 1 and saves the result; any other value is left unchanged but still
    /// written back.
    /// </summary>
    public void VibrationOnOff()
    {
        if(vibrationCheck == 1)
        {
            vibrationCheck = 0;
        }
        else if(vibrationCheck == 0)
        {
            vibrationCheck = 1;
        }
        PlayerPrefs.SetInt(SharedPreferences.vibrationCheck, vibrationCheck);
    }

    public void gameOverMenuWait()
    {
        StartCoroutine(WaitAndPrint(2.0f));
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameOverMenu.SetActive(true);
        // The counter persists across sessions; going from 3 to 4 makes it even and triggers an
        // ad, while reaching 5 does not.
        int GameOverCounter = PlayerPrefs.GetInt("GameOverCounter", 0);
        GameOverCounter++;
        PlayerPrefs.SetInt("GameOverCounter", GameOverCounter);
        if (GameOverCounter % 2 == 0)
        {
            // Range with int bounds excludes the maximum, so this yields 0 or 1, each choosing one
            // of the two ad paths.
            int randomAd = UnityEngine.Random.Range(0,2);
            Debug.Log("*** CALLING AD ***");
            if (randomAd == 0)
            {
                GameObject.FindGameObjectWithTag("AdsManager").gameObject.GetComponent<AdsManager>().ShowAds();
            }
            else
            {
                // Only the Unity Ads branch checks the saved remove-ads flag here.
                if (PlayerPrefs.GetInt(CoreData.removeAds, 0) == 0)
                {
                    //This code below is for unity ads
                    Advertisement.Show("video");
                }
            }
        }

        //here we will post current high score to online leaderboard
        GameObject.FindGameObjectWithTag("LeaderboardManager").gameObject.GetComponent<LeaderboardManager>().PostLeaderBoardScore(PlayerPrefs.GetInt(SharedPreferences.highScore, 0), 1);
    }
    void Start()
    {
        isGameOver = false;
        vibrationCheck = PlayerPrefs.GetInt(SharedPreferences.vibrationCheck);
        gameManager = GameObject.FindGameObjectWithTag("gamemanager");
        soundManager = GameObject.FindGameObjectWithTag("SoundManager");
        leftCube = GameObject.FindGameObjectWithTag("LeftCube");
        rightCube = GameObject.FindGameObjectWithTag("RightCube");
        centerCube = GameObject.FindGameObjectWithTag("CenterCube");
        player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Runs each time the component is enabled, as PauseMenu.Restart does, so the game-over flag,
    /// references and speed timer are reset for a new run.
    /// </summary>
    void OnEnable()
    {
        isGameOver = false;
        vibrationCheck = PlayerPrefs.GetInt(SharedPreferences.vibrationCheck);
        player = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("gamemanager");
        player = GameObject.FindGameObjectWithTag("Player");
        leftCube = GameObject.FindGameObjectWithTag("LeftCube");
        rightCube = GameObject.FindGameObjectWithTag("RightCube");
        centerCube = GameObject.FindGameObjectWithTag("CenterCube");
        gameView = GameObject.FindGameObjectWithTag("GameViewMenu");
        gameOver = GameObject.FindGameObjectWithTag("GameOverMenu");
        score = GameObject.FindGameObjectWithTag("gamemanager").GetComponent<Score>();
        obstacleDestroyer = GameObject.FindGameObjectWithTag("ObstacleDestroyer");

        //time to increase speed of player with time Increasing
        timeToIncreaseSpeed = 11;
    }

    void Update ()
    {
        timeToIncreaseSpeed += Time.deltaTime;
        // Speed tiers by timer: speed1 up to 120 s, speed2 strictly between 120 and 240, speed3
        // above 240; exactly 120 or 240 falls to speed1 for that frame. Starting from 11 after
        // OnEnable, speed2 begins after about 109 s.
        if (timeToIncreaseSpeed > 120 && timeToIncreaseSpeed < 240)
            player.transform.Translate(Vector3.forward * Time.deltaTime * speed2);
        else if (timeToIncreaseSpeed > 240)
            player.transform.Translate(Vector3.forward * Time.deltaTime * speed3);
        else
            player.transform.Translate(Vector3.forward * Time.deltaTime * speed1);

        playerZPosition = player.transform.position.z;
        // The cubes stay at fixed x and y lanes while following the player's z; the fence handling
        // below snaps the player onto them.
        leftCube.transform.position = new Vector3(-2.54f, 0.18f, playerZPosition);
        rightCube.transform.position = new Vector3(4.4f, 0.18f, playerZPosition);
        centerCube.transform.position = new Vector3(0.75f, 0.18f, playerZPosition);
    }

    void OnCollisionEnter(Collision collision)
    {
        // While riding, a fence or obstacle costs the bike instead of ending the run.
        if (bike != null && bike.activeInHierarchy)
        {
            if(collision.transform.tag.Contains("fence") || collision.transform.tag.Contains("obstacles"))
            {
                if (vibrationCheck == 1)
                    Handheld.Vibrate();
                if(collision.transform.tag.Contains("fence"))
                    {
                        float leftCubeDistance;
                        float rightCubeDistance;
                        // The cubes share one y and the player's z, so the nearer cube is decided
                        // by x; at x 0 the left cube at -2.54 is nearer than the right one at 4.4.
                        leftCubeDistance = Mathf.Abs(Vector3.Distance(player.transform.position, leftCube.transform.position));
                        rightCubeDistance = Mathf.Abs(Vector3.Distance(player.transform.position, rightCube.transform.position));
                        //Left side of street
                        if (leftCubeDistance < rightCubeDistance)
                            player.transform.position = leftCube.transform.position;
                        else
                            player.transform.position = rightCube.transform.position;
                    }
                else
                {
                    // An obstacle hit while riding removes the obstacle itself.
                    Destroy(collision.gameObject);
                }
                soundManager.GetComponent<SoundManager>().StopSecondayAudioBackgroundMusic();
                soundManager.GetComponent<SoundManager>().PlayEffect(SoundManager.EffectSoundType.BIKE_HIT);
                // The bike is destroyed here, unlike the crossing-car case, which only deactivates
                // it.
                Destroy(bike);
                player.GetComponent<Rigidbody>().useGravity = true;
                player.GetComponent<Animator>().SetBool("Static_b", false);
                player.GetComponent<Animator>().SetFloat("Speed_f", 1.0f);
                player.GetComponent<Animator>().Play("Run");
                // Returns to the height saved when mounting, undoing the 1.25 lift applied then.
                player.transform.position = new Vector3(player.transform.position.x, playerRunningPosition.y, player.transform.position.z);
                Vector3 boxColliderSize = player.GetComponent<BoxCollider>().size;
                player.GetComponent<BoxCollider>().size = new Vector3(boxColliderSize.x, 3.5f, boxColliderSize.z);
            }
        }

        else if (!isGameOver && (collision.gameObject.tag == "fence" || collision.gameObject.tag == "obstacles"))
        {
            //handheld.vibrate only works for android and ios , it doesnt work on unity editor and windows and web
            if (vibrationCheck == 1)
                Handheld.Vibrate();
            // Disabling this component stops forward movement; the isGameOver check above keeps
            // further contacts out of this branch once ShowPolice has set it.
            player.GetComponent<PlayerMove>().enabled = false;
            player.GetComponent<Swipe4>().enabled = false;
            player.GetComponent<RayCastMovement>().enabled = false;
            player.GetComponent<ButtonsControl>().enabled = false;
            player.GetComponent<Animator>().Play("Death_01");
            gameManager.GetComponent<SpawnObstacles>().enabled = false;
            soundManager.GetComponent<SoundManager>().PlayEffect(SoundManager.EffectSoundType.PLAYER_HIT);
            StartCoroutine(ShowPolice());
            obstacleDestroyer.GetComponent<ObstaclesDestroyer>().enabled = false;
            score.gameOver();
        }
    }

    void OnTriggerEnter(Collider other)
    {
            if(bike != null && bike.activeInHierarchy)
            {
                    if(other.gameObject.tag == "CrossingCar" || other.gameObject.tag == "CrossingCarLeft")
                    {
                        if (vibrationCheck == 1)
                            Handheld.Vibrate();
                        Destroy(other.gameObject);
                        soundManager.GetComponent<SoundManager>().StopSecondayAudioBackgroundMusic();
                        soundManager.GetComponent<SoundManager>().PlayEffect(SoundManager.EffectSoundType.BIKE_HIT);
                        // Children from index 1 onward are reactivated; index 0 is left as it was.
                        for(int i = 1; i < player.transform.childCount; i++)
                            {
                                player.transform.GetChild(i).gameObject.SetActive(true);
                            }
                        // Deactivated rather than destroyed, so the bike no longer counts as
                        // active and the next hit ends the run.
                        bike.SetActive(false);
                    }
            }
		
        else if(!isGameOver && (other.gameObject.tag == "CrossingCar" || other.gameObject.tag == "CrossingCarLeft"))
        {
            if (vibrationCheck == 1)
                Handheld.Vibrate();
            player.GetComponent<PlayerMove>().enabled = false;
            player.GetComponent<Swipe4>().enabled = false;
            player.GetComponent<RayCastMovement>().enabled = false;
            player.GetComponent<ButtonsControl>().enabled = false;
            player.GetComponent<Animator>().SetBool("isHit", true);
            gameManager.GetComponent<SpawnObstacles>().enabled = false;
            soundManager.GetComponent<SoundManager>().PlayEffect(SoundManager.EffectSoundType.PLAYER_HIT);
            StartCoroutine(ShowPolice());
            obstacleDestroyer.GetComponent<ObstaclesDestroyer>().enabled = false;
            score.gameOver();
        }

        // Pickups are checked after and independently of the crash branches above.
        if (other.gameObject.tag == "coins")
        {
            soundManager.GetComponent<SoundManager>().PlayEffect(SoundManager.EffectSoundType.COLLECT_CIGAR);
            Destroy(other.gameObject);
            score.coinCollected();
        }
        else if (other.gameObject.tag == "Key")
        {
            Destroy(other.gameObject);
            score.keyCollected();
        }

        else if (other.gameObject.tag == "Bike")
        {
            int countChilds = player.transform.childCount;
            // Mounts only when the player has fewer than seven children; the bike becomes the last
            // child, which is index 6 when there were six before, the index PauseMenu removes.
            // Otherwise the extra bike is destroyed.
            if(countChilds < 7)
                {
                    // Retagging keeps this trigger and PauseMenu.DestroyObstacles, which looks up
                    // the Bike tag, from treating the mounted bike as a new pickup or obstacle.
                    other.gameObject.tag = "Untagged";
                    player.GetComponent<Rigidbody>().useGravity = false;
                    player.GetComponent<Animator>().Play("horse_rider");
                    playerRunningPosition = player.transform.position;
                    Vector3 boxColliderSize = player.GetComponent<BoxCollider>().size;
                    // Collider height doubles from 3.5 to 7 while riding.
                    player.GetComponent<BoxCollider>().size = new Vector3(boxColliderSize.x, 7f, boxColliderSize.z);
                    player.transform.position = new Vector3(player.transform.position.x - 0.15f, player.transform.position.y + 1.25f, player.transform.position.z + 1f);
                    other.GetComponent<BoxCollider>().enabled = false;
                    other.gameObject.transform.Rotate(0f, -48.09843f, 0f);
                    other.transform.parent = player.transform;
                    bike = other.gameObject;
                    bike.name = "horse idle";
                    bike.transform.localPosition = new Vector3(0, -2, 0);
                    bike.GetComponent<Animator>().Play("Horse_Running");
                    soundManager.GetComponent<SoundManager>().PlaySecondaryAudioBackgroundMusic(SoundManager.BackgroundMusicType.BIKE_RIDE);
                }
            else
                Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// Posts the high score if a leaderboard object exists, marks the run over, waits one frame,
    /// then starts the two-second wait for the game-over menu.
    /// </summary>
    IEnumerator ShowPolice()
    {
        //add score to leaderboard
        GameObject leaderboard = GameObject.FindGameObjectWithTag("LeaderboardManager");
        if(leaderboard != null)
            leaderboard.GetComponent<LeaderboardManager>().PostLeaderBoardScore(PlayerPrefs.GetInt(SharedPreferences.highScore), 1);
        isGameOver = true;
        yield return null;
        gameOverMenuWait();
    }
}
