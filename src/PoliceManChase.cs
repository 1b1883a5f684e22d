/*
 * Holds two flags that Start and OnEnable clear; StartPoliceManChase sets shouldMove for other
 * code to read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PoliceManChase : MonoBehaviour {

    public GameObject player;
    public GameObject policeMan;
    private float playerPosition;
    private float subtractingPosition;
    public Transform mainPoliceEndPosition;
    public bool shouldMove;
    public bool catchSheikh;

    public float speed = 10.0f;

	// Use this for initialization
	void Start ()
    {
        shouldMove = false;
        catchSheikh = false;
	}

    void OnEnable()
    {
        shouldMove = false;
        catchSheikh = false;
    }
	
    /// <summary>
    /// The only method in this class that makes shouldMove true; nothing in this class sets
    /// catchSheikh to true.
    /// </summary>
    public void StartPoliceManChase()
    {
        shouldMove = true;
    }
    
	void Update ()
    {
    }
}
