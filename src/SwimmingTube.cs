using UnityEngine;

public class SwimmingTube : MonoBehaviour {
	public GameObject parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies position only; the tube keeps its own rotation and scale.
		gameObject.transform.position = new Vector3 (parent.transform.position.x,parent.transform.position.y, parent.transform.position.z);
	}
}
