using UnityEngine;

/// <summary>
/// A crossing car that waits until its trigger tells it to drive forward across the street.
/// </summary>
public class CrossingCarRighty : MonoBehaviour
{
    public float speed = 15f;
    private bool shouldMove;

    public void ShouldMove()
    {
        shouldMove = true;
    }

    void Update()
    {
        if (shouldMove)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }
}
