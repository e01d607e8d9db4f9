using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerEnter(Collider col)

    {

        // Any object with this script hides itself, rather than being destroyed, once it touches
        // the finish trigger.
        if (col.gameObject.tag == "finish")

        {

            Debug.Log("duzz");

            gameObject.SetActive(false);

        }

    }
}
