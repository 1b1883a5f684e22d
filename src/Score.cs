using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the score, coins and keys of a run and shows them in the game view. The score rises only
/// while the run is on.
/// </summary>
public class Score : MonoBehaviour
{
    public Text scoreText;
    public Text coinsText;
    public Text keysText;
    public float pointsPerSecond = 10f;

    private float score;
    private int coins;
    private int keys;
    private bool isRunning;

    public void startingScore()
    {
        score = 0;
        coins = 0;
        keys = 0;
        ShowScore();
    }

    public void notGameOver()
    {
        isRunning = true;
    }

    /// <summary>
    /// Stops the run and saves the score as the high score when it beats it.
    /// </summary>
    public void gameOver()
    {
        isRunning = false;
        if ((int)score > PlayerPrefs.GetInt(SharedPreferences.highScore, 0))
        {
            PlayerPrefs.SetInt(SharedPreferences.highScore, (int)score);
        }
    }

    /// <summary>
    /// A coin counts for this run and goes into the saved wallet.
    /// </summary>
    public void coinCollected()
    {
        coins++;
        PlayerPrefs.SetInt(SharedPreferences.existingCoins, PlayerPrefs.GetInt(SharedPreferences.existingCoins, 0) + 1);
        ShowScore();
    }

    public void keyCollected()
    {
        keys++;
        ShowScore();
    }

    void Update()
    {
        if (isRunning)
        {
            score += pointsPerSecond * Time.deltaTime;
            ShowScore();
        }
    }

    void ShowScore()
    {
        scoreText.text = "" + (int)score;
        coinsText.text = "" + coins;
        keysText.text = "" + keys;
    }
}
