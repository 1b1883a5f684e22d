/*
 * Moves the Player-tagged object between three lanes with the arrow keys. MoveLeftRight reads a
 * key press, picks a target x two units to the side and a speed of 6, and updates currentLane.
 * Update then slides the player each frame until it reaches the target, and isChangingLane ignores
 * new presses until that slide ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class preciseLaneSwitching : MonoBehaviour {
	private bool isChangingLane;
	private Vector3 moveVector;
	private GameObject player;
	private Vector3 locationAfterChanginLane = Vector3.zero;
	/// <summary>
	/// A lane width of 2 at a speed of 6 takes about a third of a second per switch. For example,
	/// from x = 0 a Right press targets x = 2, and at 60 frames per second each frame adds 6 × 1/60
	/// = 0.1.
	/// </summary>
	private Vector3 sideWayMovementDistance = Vector3.right*2;
	private float sideWaySpeed = 6.0f;
	private Vector3 velocityRight = new Vector3 (10, 0, 0);
	private Vector3 velocityLeft = new Vector3 (-10, 0, 0);
	public enum Lane{
		Left,Right,Center
	}

	public enum MoveDirection{Left,Right,None}

	private Lane currentLane = Lane.Center;
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		Debug.Log ("player" + player);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Input is read before the move, so a slide starts on the same frame as its key press.
		MoveLeftRight ();
		if (isChangingLane) {
			player.transform.position += moveVector * Time.deltaTime;
			// The switch counts as finished once x is within 0.1 of the target. The player's x is
			// then snapped exactly onto it, so small offsets do not add up over many switches.
			if (Mathf.Abs (transform.position.x - locationAfterChanginLane.x) < 0.1f) {
				
				isChangingLane = false;
				moveVector.x = 0;
				player.transform.position = new Vector3 (locationAfterChanginLane.x, player.transform.position.y, player.transform.position.z);
			}
		}
	}

	void MoveLeftRight ()
	{
		Debug.Log ("inside function");
		MoveDirection moveDirection = MoveDirection.None;
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !isChangingLane) {
			moveDirection = MoveDirection.Left;
			isChangingLane = true;
		} else if (Input.GetKeyDown(KeyCode.RightArrow) && !isChangingLane) {
			moveDirection = MoveDirection.Right;
			isChangingLane = true;
		}
		// currentLane changes when a switch begins, not when it ends, so during a slide it already
		// names the lane being entered.
		switch (moveDirection) {
		case MoveDirection.Right:
			{
				if (currentLane == Lane.Right) {
					Debug.Log ("Right Lane");
				} else if (currentLane == Lane.Center) {
					locationAfterChanginLane = (player.transform.position + sideWayMovementDistance);
					moveVector.x = sideWaySpeed;
					currentLane = Lane.Right;
					Debug.Log ("Center --> Right");
				} else if (currentLane == Lane.Left) {
					locationAfterChanginLane = (player.transform.position + sideWayMovementDistance);
					moveVector.x = sideWaySpeed;
					currentLane = Lane.Center;
					Debug.Log ("Left --> Center");
				}
				break;
			}
		case MoveDirection.Left:
			{
				if (currentLane == Lane.Left) {
					Debug.Log ("Left Lane");
				} else if (currentLane == Lane.Center) {
					locationAfterChanginLane = (transform.position - sideWayMovementDistance);
					moveVector.x = -sideWaySpeed;
					currentLane = Lane.Left;
					Debug.Log ("Center --> Left");
				} else if (currentLane == Lane.Right) {
					locationAfterChanginLane = (transform.position - sideWayMovementDistance);
					moveVector.x = -sideWaySpeed;
					currentLane = Lane.Center;
					Debug.Log ("Right --> Center");
				}
				break;
			}
		}
	}
}
