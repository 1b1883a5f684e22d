/*
 * Runs this object forward toward an end point, then idles and disables itself; OriginalPosition
 * snaps it back to the menu position.
 */
using UnityEngine;

public class LeftPolice : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform carMainMenuPosition;
    public Transform carLeftEndPosition;

    private GameObject carMainMenu;
    private bool shouldMove;


    public float speed = 1f;
    void Start()
    {
    }
    private void OnEnable()
    {
    }
    
    public void OriginalPosition()
    {
        transform.position = carMainMenuPosition.position;
    }
    // Update is called once per frame
    void Update()
    {
        // Keeps running while z is more than 5 below the end point's z; for example, with an end z
        // of 100 it stops once z reaches 95.
        if (transform.position != carLeftEndPosition.transform.position
            && transform.position.z < carLeftEndPosition.transform.position.z - 5)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
            GetComponent<Animator>().Play("Run 0");
        }
        else
        {
            GetComponent<Animator>().Play("Idle");
            // Disabling stops Update, so the object stays idle until it is enabled again.
            this.enabled = false;
        } 
    }
}
