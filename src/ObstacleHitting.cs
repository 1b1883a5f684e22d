using UnityEngine;

public class ObstacleHitting : MonoBehaviour {
    // Start is called before the first frame update
    GameObject player;
    void Start() {
        
    }

    /// <summary>
    /// Runs for any collider leaving the trigger; the lookup needs the exact tag "Player".
    /// </summary>
    private void OnTriggerExit(Collider other) {
        player = GameObject.FindGameObjectWithTag("Player");
    }
}
