/*
 * Trigger that destroys entering objects tagged obstacles, and destroys the parent of any
 * ContainerWall.
 */
using UnityEngine;

public class DestroyObstaclesBeforeCarCrossing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "obstacles")
        {
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "ContainerWall")
        {
            // Destroying the parent removes the whole container along with its wall.
            Destroy(other.transform.parent.gameObject);
        }
    }
}
