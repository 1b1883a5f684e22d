/*
 * When any collider leaves this trigger, it finds the object tagged CrossingCarLeft and calls
 * ShouldMove on its CrossingCarRighty.
 */
using UnityEngine;

public class CrossingCarRightTrigger : MonoBehaviour
{
    private GameObject crossingCarRight;

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerExit()
    {
        crossingCarRight = GameObject.FindGameObjectWithTag("CrossingCarLeft");
        crossingCarRight.GetComponent<CrossingCarRighty>().ShouldMove();
    }
}
