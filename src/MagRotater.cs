using UnityEngine;

/// <summary>
/// Spins its object around local Z a fixed amount each frame.
/// </summary>
public class MagRotater : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The step is per frame, not per second, so the spin speed follows the frame rate.
        gameObject.transform.Rotate(0, 0, 10);	
	}
}
