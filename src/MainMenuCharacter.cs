/*
 * Cycles the menu character through four animations, each held for ten seconds. A coroutine
 * started once advances a shared index, and every frame Update plays the clip matching that index
 * on the attached Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuCharacter : MonoBehaviour {
    GameObject player;
    /// <summary>
    /// Index from 0 to 3, written by the coroutine and read by Update.
    /// </summary>
    int i;
    
    // Start is called before the first frame update
    void Start() {
        StartCoroutine(MainCharacterAnimation());
    }

    IEnumerator MainCharacterAnimation() {
        while(true) {
            // Returning to 0 at the top of the loop repeats the cycle every 40 seconds (four waits
            // of 10 seconds).
            i = 0;     
            yield return new WaitForSeconds(10f);
            i = 1;
            yield return new WaitForSeconds(10f);
            i = 2;
            yield return new WaitForSeconds(10f);
            i = 3;          
            yield return new WaitForSeconds(10f);
        }
        
    }

    
    void Update() {
        
        
        if (i == 0) {
            GetComponent<Animator>().Play("GrenadeThrow");     
        }

        if (i == 1) {
            GetComponent<Animator>().Play("Idle_SexyDance");
        }

        if (i == 2) {
            GetComponent<Animator>().Play("Idle_CrossedArms");
        }

        if (i == 3) {
            GetComponent<Animator>().Play("Idle_HandOnHips");
        }
    }
       
    
}
