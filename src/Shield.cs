using UnityEngine;

/// <summary>
/// Shield pickup that sets the static flag ObstecleScript reads to turn obstacle colliders off.
/// </summary>
public class Shield : MonoBehaviour {


    public static bool active;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)

    {

        if (col.gameObject.tag == "Player")
        {

            active = true;
            // Picking up a shield again restarts the shared three-second timer.
            ObstecleScript.timer = 3;

            Destroy(gameObject);

        }

    }


}
