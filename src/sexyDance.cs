using UnityEngine;

public class sexyDance : MonoBehaviour {

	private GameObject kid;
	private GameObject wranglerBrown;

	// Use this for initialization
	void Start () {
		kid = GameObject.FindGameObjectWithTag ("Kid");
		// Play finds states by name, so these strings must match the Animator's state names
		// exactly as written.
		kid.GetComponent<Animator> ().Play ("Idle_SittingOnGround");

		wranglerBrown = GameObject.FindGameObjectWithTag ("WranglerBrown");
		wranglerBrown.GetComponent<Animator> ().Play ("Idle_SittingOnGround");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
