using UnityEngine;
using System.Collections.Generic;


public class smooth_follow : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	public Transform modelsContainer;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	private List<GameObject> models;
	private int selectedCharacterIndex;

	void OnEnable()
	{
		// The target is looked up by tag on every enable, which overrides any Inspector value.
		// With no object tagged Player, FindGameObjectWithTag returns null and .transform throws.
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera does not lag a frame
	/// behind.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
	
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);

	}
}
