using UnityEngine;

public class Left : MonoBehaviour {


	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// If x goes past 466.6, the marker is put back just to the player's left. The check is
		// absolute, so it assumes this world position.
		if (gameObject.transform.position.x > 466.6f) 
		{
			gameObject.transform.position = new Vector3 (Player.transform.position.x - 1f, Player.transform.position.y, Player.transform.position.z);
			
		}
	}
}
