using UnityEngine;

/// <summary>
/// Moves its object forward 0.3 units each frame, so speed follows the frame rate.
/// </summary>
public class pointMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Movement is in local space, so it follows the object's rotation.
        gameObject.transform.Translate(0, 0, 0.3f);
	
	}
}
