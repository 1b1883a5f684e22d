using UnityEngine;

/// <summary>
/// The obstacle clean-up behind the runner. The run switches it on and off; nothing else of it is called.
/// </summary>
public class ObstaclesDestroyer : MonoBehaviour
{
}
