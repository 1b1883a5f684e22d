/*
 * Runs a three-second start countdown on a UI Text. Each time the component is enabled, it finds
 * the tagged player and shows 3. A coroutine then counts down once per second. After the third
 * second, it re-enables the player's PlayerMove and Swipe4, sets the animator speed and hides the
 * counter object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour
{
    private GameObject player;
    void OnEnable()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Debug.Log("11111");
         count = 3;
       counterText = counterObject.GetComponent<Text>();
         counterText.text = "" + count;
        StartCoroutine(DecreaseCounterTime());
    }
    IEnumerator DecreaseCounterTime()
    {
        // Timeline: 3 shows at 0 s, 2 at 1 s and 1 at 2 s; play resumes at 3 s, without 0 ever
        // being shown.
        yield return new WaitForSeconds(1.0f);
        count--;
        counterText.text = "" + count;

        yield return new WaitForSeconds(1.0f);
        count--;
        counterText.text = "" + count;

        yield return new WaitForSeconds(1.0f);

        player.GetComponent<PlayerMove>().enabled = true;
        player.GetComponent<Swipe4>().enabled = true;
        player.GetComponent<Animator>().SetFloat("Speed_f",0.51f);
        counter.SetActive(false);
    }
    public GameObject counter;
    public GameObject counterObject;
    private Text counterText;
    private int count;

    // Update is called once per frame
    void Update()
    {
        
    }
}
