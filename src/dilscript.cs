/*
 * Spinning health pickup: on player contact below 80 health it adds the PlayerPrefs healthtimer
 * value, spawns healingEffect 0.3 units ahead in z and destroys itself.
 */
using UnityEngine;

public class dilscript : MonoBehaviour
{
    public GameObject healingEffect;
    
    void Start () {
		
	}
	

	void Update ()
    {

        transform.Rotate(0f, 16f, 0f);


    }

    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

                if (PlayerController.health < 80)
                {
                    PlayerController.health += PlayerPrefs.GetFloat("healthtimer");
                    Instantiate(healingEffect, new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z + 0.3f), gameObject.transform.rotation);
                    Destroy(gameObject);
                }
                else
                {

                    // At 80 or more, health is set straight to 100 and the pickup is kept, so it
                    // can trigger again.
                    PlayerController.health = 100;

                }
            
        }

    }
}
