using UnityEngine;

/// <summary>
/// Bobs the object up and down around its starting height.
/// </summary>
public class EggUpDown : MonoBehaviour
{
    // Start is called before the first frame update
    Vector3 pos1;
    Vector3 pos2;
    public float speed = 1f;
    void Start()
    {
        // The 0.35 offsets give a 0.7-unit total swing around the start height.
        pos1 = new Vector3(transform.position.x, transform.position.y + 0.35f, transform.position.z);
        pos2 = new Vector3(transform.position.x, transform.position.y - 0.35f, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong runs 0 to 1 and back, so at speed 1 a full up-and-down cycle takes 2 seconds.
        transform.position = Vector3.Lerp(pos1, pos2, Mathf.PingPong(Time.time * speed, 1));
    }
}
