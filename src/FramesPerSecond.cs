using UnityEngine;

/// <summary>
/// Shows the frame rate in the corner as text, using screen pixels.
/// </summary>
public class FramesPerSecond : MonoBehaviour
{
    Rect fpsRect;
    GUIStyle style;
    // Start is called before the first frame update
    void Start()
    {
        fpsRect = new Rect(100, 100, 400, 100);
        style = new GUIStyle();
        style.fontSize = 30;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnGUI()
    {
        // This is the rate for a single frame with no smoothing. A frame time of 16.7 ms reads as
        // about 60.
        float fps = 1.0f / Time.deltaTime;
        GUI.Label(fpsRect, "FPS:" + fps, style);
    }
}
