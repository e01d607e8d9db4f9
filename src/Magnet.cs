/*
 * Spins a magnet pickup about its Y axis each frame. When the Player touches it, it plays the
 * tagged magnet sound, spawns the effect at the magnet point, turns on Coin.magnet with a duration
 * read from PlayerPrefs "magnettimer" and destroys itself; PlayerController counts that duration
 * down.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {


    public GameObject mageffect;
    public GameObject magpoint;
    public GameObject magsound;


	// Use this for initialization
	void Start () {

        magpoint = GameObject.FindGameObjectWithTag("magnetpoint");
        magsound = GameObject.FindGameObjectWithTag("magsound");



	}
	
	// Update is called once per frame
	void Update () {

        transform.Rotate(0, 16, 0);

	}

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {

            magsound.GetComponent<AudioSource>().Play();
            
            Instantiate(mageffect, magpoint.transform.position, mageffect.transform.rotation);
            Coin.magnet = true;
            Coin.magnettimer = PlayerPrefs.GetFloat("magnettimer");

            Destroy(gameObject);

        }

    }
}
