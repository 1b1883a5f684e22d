using UnityEngine;

public class GameControl : MonoBehaviour
{
    float coinCount;
    bool isGameOver;

    /// <summary>
    /// Once set, isGameOver stays true, because nothing in this class sets it back.
    /// </summary>
    public void hitObstacle()
    {
        isGameOver = true;
    }
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isGameOver)
        {
            return;
        }
    }
}
