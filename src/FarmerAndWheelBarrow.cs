/*
 * Keeps three menu characters walking in a loop. On start and on each enable, it looks them up by
 * tag, sets their animators to a slow walk and starts a coroutine that snaps them back to their
 * start transforms every 20 seconds. Each frame, Update moves all three forward at the shared
 * speed, so they walk off and then reset. OriginalPosition does the same reset on demand. The
 * references are filled in Start and OnEnable, so Update and the resets rely on all three tagged
 * objects already existing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FarmerAndWheelBarrow : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject farmerWifeBrown;
    private GameObject wranglerWhite;
    private GameObject farmerAndWheel;

    public Transform originalPositionWranglerWhite;
    public Transform originalPositionfarmerWifeBrown;
    public Transform originalPositionFarmerAndWheel;

    private bool shouldMoveWifeAndWrangler;

    /// <summary>
    /// Units per second along each character's own forward axis; at 0.1 with a 20 s reset, each
    /// walks about 2 units per cycle.
    /// </summary>
    public float speed = 0.1f;
    void Start()
    {
        StartCoroutine(shouldMoveFalse());
        farmerWifeBrown = GameObject.FindGameObjectWithTag("FarmerWifeBrownInWhite");
        wranglerWhite = GameObject.FindGameObjectWithTag("FarmerWranglerWhiteInMenu");
        farmerAndWheel = GameObject.FindGameObjectWithTag("FarmerAndWheel");

        farmerAndWheel.GetComponent<Animator>().SetFloat("Speed_f",0.26f);
        farmerAndWheel.GetComponent<Animator>().SetBool("Static_b", false);
        farmerAndWheel.GetComponent<Animator>().Play("Walk");
        farmerWifeBrown.GetComponent<Animator>().SetFloat("Speed_f", 0.26f);
        farmerWifeBrown.GetComponent<Animator>().SetBool("Static_b", false);
        farmerWifeBrown.GetComponent<Animator>().Play("Walk");
        wranglerWhite.GetComponent<Animator>().SetFloat("Speed_f", 0.26f);
        wranglerWhite.GetComponent<Animator>().SetBool("Static_b", false);
        wranglerWhite.GetComponent<Animator>().Play("Walk");
    }
    private void OnEnable()
    {
        StartCoroutine(shouldMoveFalse());
        farmerWifeBrown = GameObject.FindGameObjectWithTag("FarmerWifeBrownInWhite");
        wranglerWhite = GameObject.FindGameObjectWithTag("FarmerWranglerWhiteInMenu");
        farmerAndWheel = GameObject.FindGameObjectWithTag("FarmerAndWheel");

        farmerAndWheel.GetComponent<Animator>().SetFloat("Speed_f", 0.26f);
        farmerAndWheel.GetComponent<Animator>().SetBool("Static_b", false);
        farmerAndWheel.GetComponent<Animator>().Play("Walk");
        farmerWifeBrown.GetComponent<Animator>().SetFloat("Speed_f", 0.26f);
        farmerWifeBrown.GetComponent<Animator>().SetBool("Static_b", false);
        farmerWifeBrown.GetComponent<Animator>().Play("Walk");
        wranglerWhite.GetComponent<Animator>().SetFloat("Speed_f", 0.26f);
        wranglerWhite.GetComponent<Animator>().SetBool("Static_b", false);
        wranglerWhite.GetComponent<Animator>().Play("Walk");



    }

    public void OriginalPosition()
    {

        farmerAndWheel.transform.position = originalPositionFarmerAndWheel.position;
        farmerWifeBrown.transform.position = originalPositionfarmerWifeBrown.position;
        wranglerWhite.transform.position = originalPositionWranglerWhite.position;
    }

    IEnumerator shouldMoveFalse()
    {

        while (true)
        {
            // The first reset comes 20 s after the coroutine starts; the loop has no exit of its
            // own and ends only when the behaviour's coroutines stop.
            yield return new WaitForSeconds(20f);
            farmerAndWheel.transform.position = originalPositionFarmerAndWheel.position;
            farmerWifeBrown.transform.position = originalPositionfarmerWifeBrown.position;
            wranglerWhite.transform.position = originalPositionWranglerWhite.position;


        }


    }

    // Update is called once per frame
    void Update()
    {
        // Translate defaults to local space, so each character moves along its own facing by speed
        // times frame time, e.g. 0.1 × 0.02 s = 0.002 units at 50 fps.
        farmerAndWheel.transform.Translate(Vector3.forward * Time.deltaTime * speed);
        wranglerWhite.transform.Translate(Vector3.forward * Time.deltaTime * speed);
        farmerWifeBrown.transform.Translate(Vector3.forward * Time.deltaTime * speed);



    }
}
