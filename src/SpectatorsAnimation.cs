/*
 * Cycles an Animator through four named states, switching every 10 seconds: a coroutine steps a
 * counter from 0 to 3 and back to 0 in a 40-second loop, and Update plays the state for the
 * current counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpectatorsAnimation : MonoBehaviour {

    private int i;

    void Start () {
        
         StartCoroutine(MainCharacterAnimation());
    }

    IEnumerator MainCharacterAnimation()
{
	while (true)
	{
        // The counter is 0 at start, so GrenadeThrow plays from the first frame.
        i = 0;
            yield return new WaitForSeconds(10);
            i = 1;
            yield return new WaitForSeconds(10);
            i = 2;
            yield return new WaitForSeconds(10);
            i = 3;
            yield return new WaitForSeconds(10);
        }
}
private void Update()
{
        if (i == 0)
        {
                   GetComponent<Animator>().Play("GrenadeThrow");
        }

        else if (i == 1)
        {
                GetComponent<Animator>().Play("Idle_SexyDance");
        }

        else if (i == 2)
        {
            GetComponent<Animator>().Play("Idle_CrossedArms");
        }

        else if (i == 3)
        {
            GetComponent<Animator>().Play("Idle_HandOnHips");
        }
    }
}
