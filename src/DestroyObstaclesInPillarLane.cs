/*
 * Trigger that destroys any entering object tagged obstacles, coins or Container; objects with
 * other tags are left alone.
 */
using UnityEngine;

public class DestroyObstaclesInPillarLane : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "obstacles")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "coins")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Container")
        {
            Destroy(other.gameObject);
        }
    }
}
