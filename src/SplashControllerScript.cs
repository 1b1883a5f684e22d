/*
 * Runs the opening sequence: after a three-second wait it plays the splash sound, then Update
 * drives a full-screen fade panel and a frame-by-frame logo while chained coroutines flip the fade
 * flags on a timetable. The timeline is fade out 1 s, hold 2 s, fade in 1 s, hide the splash
 * screen and start the main-menu music, fade out 1 s more, then hide the panel and initialize the
 * leaderboard manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//splash/main menu scene logo
public class SplashControllerScript : MonoBehaviour {

    public GameObject splashScreen;
    public Image logoImage;
    public Sprite[] logoFrames;

    private bool shouldFadeOut = false;
    private bool shouldFadeIn = false;
    public GameObject fadePanel;
    AsyncOperation async;
    public GameObject soundManager;

    private float fps = 15;
    LeaderboardManager leaderboardManager;
    private bool canShowSplashScreen;

    public AudioSource splashAudioSource;

    void Awake()
    {
        //Default
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        canShowSplashScreen = false;
        //Time before shows splash screen with a logo
        StartCoroutine(ShouldShowSplashScreen());
       
        // Needs an object tagged LeaderboardManager carrying that component, because
        // FadeOutMenuPanel calls into it at the end of the sequence.
        leaderboardManager = GameObject.FindGameObjectWithTag("LeaderboardManager").GetComponent<LeaderboardManager>();
    }

    IEnumerator ShouldShowSplashScreen()
    {
        yield return new WaitForSeconds(3);
        canShowSplashScreen = true;
        splashAudioSource.Play();
        ShowSplashScreen();
    }

    void ShowSplashScreen()
    {
        shouldFadeOut = true;
        shouldFadeIn = false;
        // Started by name so that the same name can later be passed to StopCoroutine.
        StartCoroutine("FadeOutSplashPanel");
    }

    IEnumerator FadeOutSplashPanel()
    {
        yield return new WaitForSeconds(1.0f);
        shouldFadeOut = false;
        yield return new WaitForSeconds(2.0f);
        shouldFadeIn = true;
        yield return new WaitForSeconds(1.0f);
        shouldFadeIn = false;
        StopCoroutine("FadeOutSplashPanel");
        splashScreen.SetActive(false);
        shouldFadeOut = true;
        StartCoroutine("FadeOutMenuPanel");
        soundManager.GetComponent<SoundManager>().PlayMainAudioBackgroundMusic(SoundManager.BackgroundMusicType.MAIN_MENU);
        soundManager.GetComponent<SoundManager>().CheckUserMusicSettings();
    }
    IEnumerator FadeOutMenuPanel()
    {
        yield return new WaitForSeconds(1.0f);
        shouldFadeOut = false;
        fadePanel.SetActive(false);
        leaderboardManager.InitializeLeaderboardManager();
    }

    void RunFadingAnimation()
    {
        if (shouldFadeOut)
        {
            // Alpha moves by Time.deltaTime each frame, one full unit per second, so each
            // one-second window covers a complete fade whatever the frame rate.
            fadePanel.GetComponent<Image>().color = new Color(0, 0, 0, fadePanel.GetComponent<Image>().color.a - Time.deltaTime);
        }
        else if (shouldFadeIn)
        {
            fadePanel.GetComponent<Image>().color = new Color(0, 0, 0, fadePanel.GetComponent<Image>().color.a + Time.deltaTime);
        }
    }

    void RunLogoAnimation()
    {
        // The frame index advances 15 times per second from game start and wraps: at Time.time 2.0
        // with 8 frames, 2.0 * 15 = 30 and 30 % 8 = 6.
        int index = (int)(Time.time * fps % logoFrames.Length);
        logoImage.sprite = logoFrames[index];
    }


    // Update is called once per frame
    void Update () {
        if (canShowSplashScreen)
        {
            RunFadingAnimation();
            RunLogoAnimation();
        }
    }
}
