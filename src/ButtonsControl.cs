using UnityEngine;

/// <summary>
/// On-screen button input for the runner. The run switches it on and off; nothing else of it is called.
/// </summary>
public class ButtonsControl : MonoBehaviour
{
}
