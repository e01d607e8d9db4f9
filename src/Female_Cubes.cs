using UnityEngine;

/// <summary>
/// Moves its object forward at the rival's speed, so it stops when the rival is disabled.
/// </summary>
public class Female_Cubes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Translate (0, 0, Female_Character.female_speed);
	}
}
