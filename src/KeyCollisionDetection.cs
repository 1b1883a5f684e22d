/*
 * Trigger on the key object: when an obstacle or coin enters, it asks the SpawnObstacles component
 * on the object tagged gamemanager for a new key at this object's position, then destroys the
 * entering object.
 */
using UnityEngine;
using UnityEngine.AI;

public class KeyCollisionDetection : MonoBehaviour
{
    // Start is called before the first frame update
    GameObject temp4;
    private GameObject gameManager;
    public float spawnDistance = 200f;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("gamemanager");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "obstacles" || other.gameObject.tag == "coins")
        {
            Debug.Log("key Trigger");
            
             gameManager.GetComponent<SpawnObstacles>().GenerateNewKey(this.gameObject.transform.position);
            
            Destroy(other.gameObject);
        }
    }
}
