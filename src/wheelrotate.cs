using UnityEngine;

public class wheelrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns one degree per frame about local z, so spin speed follows the frame rate.
		gameObject.transform.Rotate (0, 0, 1);
	}
}
