using UnityEngine;

/// <summary>
/// Swipe input for the runner. The run switches it on and off; nothing else of it is called.
/// </summary>
public class Swipe4 : MonoBehaviour
{
}
