/*
 * Moves a CharacterController sideways from the Horizontal axis and lets it jump with the Jump
 * button, switching legacy Animation clips between run and jump_pose; gravity is subtracted from
 * the vertical speed every frame.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    CharacterController controller;
    bool isGrounded;
    public GameObject player;
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
    

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        // Input is read only while grounded; in the air moveDirection keeps its last horizontal
        // value and only its y keeps falling.
        if (controller.isGrounded)
        {
            player.GetComponent<Animation>().Play("run");

            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
            // horizontal translation
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
            {
                player.GetComponent<Animation>().Stop("run");
                player.GetComponent<Animation>().Play("jump_pose");
                moveDirection.y = jumpSpeed;
            }
            if (controller.isGrounded)
            {
                isGrounded = true;

            }
        }
        // Apply gravity
        moveDirection.y -= gravity * Time.deltaTime;

        // Move the controller
        controller.Move(moveDirection * Time.deltaTime);
    }


    /// <summary>
    /// Logs every collision and plays the idle clip when the other object is tagged obstacles.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("outside");
        if (collision.gameObject.tag == "obstacles")
        {
            Debug.Log("obstacle");
            player.GetComponent<Animation>().Play("idle");
        }
    }
}
