/*
 * Pause handler for the in-game view. OnEnable fetches the tagged player. PauseMenu freezes its
 * movement, swipe input and animation, swaps the game panel for the pause menu, enables the
 * counter's Counter and calls gameOver on the score.
 */
using UnityEngine;

public class GameView : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject gameView;
    public GameObject player;
    public GameObject counter;
    public Score score;
    private void OnEnable()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }
    public void PauseMenu()
    {
        player.GetComponent<PlayerMove>().enabled = false;
        player.GetComponent<Animator>().enabled = false;
        player.GetComponent<Swipe4>().enabled = false;
        player.GetComponent<Animator>().SetFloat("Speed_f", 0f);
        player.GetComponent<Animator>().SetBool("Static_b", true);
        gameView.SetActive(false);
        pauseMenu.SetActive(true);
        counter.GetComponent<Counter>().enabled = true;
        score.gameOver();

    }
}
