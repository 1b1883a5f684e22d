using UnityEngine;

/// <summary>
/// Turns the camera to the characters while the selection is open, runs the main menu scenery
/// again when the menu comes back, and puts the run back on after a rewarded revive.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public bool shouldRotateCameraTowardsCharacters;
    public float speed = 20f;
    public Transform charactersMarker;
    public LeftPolice leftPolice;
    public FarmerAndWheelBarrow farmerAndWheelBarrow;
    public GameObject gameOverMenu;
    public GameObject gameView;
    public GameObject counter;
    public GameObject obstacleDestroyer;

    void Update()
    {
        // Moves the camera at a constant speed in units per second and stops on charactersMarker,
        // where CharacterCreation's glide back to the menu starts.
        if (shouldRotateCameraTowardsCharacters)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, charactersMarker.position, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Puts the police car and the farmers back on their marks and sets the car driving again.
    /// </summary>
    public void RunMainMenuAnimations()
    {
        leftPolice.OriginalPosition();
        leftPolice.enabled = true;
        farmerAndWheelBarrow.OriginalPosition();
    }

    /// <summary>
    /// Showing the counter runs its countdown, which hands control back to the player.
    /// </summary>
    public void ReviveSuccessful()
    {
        gameOverMenu.SetActive(false);
        gameView.SetActive(true);
        counter.SetActive(true);
        GetComponent<SpawnObstacles>().enabled = true;
        GetComponent<SpawnObstacles>().allowSpawningObstacles = true;
        obstacleDestroyer.GetComponent<ObstaclesDestroyer>().enabled = true;
        GetComponent<Score>().notGameOver();
    }
}
