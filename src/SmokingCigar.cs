using UnityEngine;
using System.Collections;

public class SmokingCigar : MonoBehaviour {

	public bool characterScaredAndJump = false;
	public GameObject smokeObject;
	private bool started;
	// Use this for initialization
	void Start () {
		StartCoroutine(StartSmokingAnimation());
		started = true;
	}


	void OnEnable()
	{
		// On the first enable Start runs next and begins the loop itself.
		if (started)
			StartCoroutine(StartSmokingAnimation());
	}
	// Update is called once per frame
	void Update () {
	
	}

	//smokingAnimation1 + smokingAnimation2
	IEnumerator StartSmokingAnimation()
	{
		// The flag is checked once per cycle, so setting it true ends the loop only after the
		// current Smoking2 wait.
		while (characterScaredAndJump == false) {
			GetComponent<Animator> ().Play ("Smoking1");
			float delay = Random.Range(2.0f, 3.5f);
			// The smoke appears 1 s before Smoking1 ends (1 to 2.5 s in, since the delay is 2 to
			// 3.5 s) and is hidden 0.1 s after Smoking2 starts.
			Invoke("ShowSmokeObject",delay - 1.0f);
			yield return new WaitForSeconds (delay);
			Invoke("HideSmokeObject",0.1f);
			GetComponent<Animator> ().Play ("Smoking2"); 
			yield return new WaitForSeconds (Random.Range(2.0f, 3.5f));
			};
	}

	void ShowSmokeObject()
	{
		smokeObject.SetActive(true);
	}
	void HideSmokeObject()
	{
		smokeObject.SetActive(false);
	}
}
