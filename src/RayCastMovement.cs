using UnityEngine;

/// <summary>
/// The runner's ray-cast movement. The run switches it on and off; nothing else of it is called.
/// </summary>
public class RayCastMovement : MonoBehaviour
{
}
