/*
 * Coin pickup that spins, deletes itself once the player is more than 20 units past it in z, and
 * is pulled toward the player while the shared magnet is on; touching the player plays the shared
 * coin sound, increments PlayerController.coins and spawns a collect effect.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public GameObject Player;
    public static bool magnet;
    public float distance;

    /// <summary>
    /// Static and shared by every coin; PlayerController counts it down once a frame while the
    /// magnet is on.
    /// </summary>
    public static float magnettimer;

    public GameObject effect;
    public GameObject effectpoint;
    public GameObject mageffect;
    public GameObject magpoint;

    public float lifetimer;

    public GameObject coinsound;
  

    /// <summary>
    /// Every reference is found by tag, so the scene must hold objects tagged coinsound,
    /// magnetpoint, coinpoint and Player before any coin starts.
    /// </summary>
    void Start () {
        coinsound = GameObject.FindGameObjectWithTag("coinsound");
        magpoint = GameObject.FindGameObjectWithTag("magnetpoint");
        effectpoint = GameObject.FindGameObjectWithTag("coinpoint");
        Player = GameObject.FindGameObjectWithTag("Player");

    }
	
	
	void Update () {

        if (Player.transform.position.z > gameObject.transform.position.z + 20)
        {
            Destroy(gameObject);
        }

        transform.Rotate(0f, 16f, 0f);


        distance = Vector3.Distance (Player.transform.position,gameObject.transform.position);

        if (magnet == true)
        {
            if (magnettimer > 0)
            {

                if (distance < 30)
                {

                    // Moves up to 1.5 units per frame, not scaled by Time.deltaTime, and only
                    // within 30 units of the player.
                    gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Player.transform.position, 1.5f);

                }

            }

            // Switches the magnet off once PlayerController has counted the timer down to zero.
            if (magnettimer <= 0)
            {

                magnet = false;

            }
        }



    }

    void OnTriggerEnter (Collider col) {

        if (col.gameObject.tag == "Player")
        {

            coinsound.GetComponent<AudioSource>().Play();
          
            PlayerController.coins++;
            // The effect spawns at the shared coinpoint object, not at this coin's own position.
            Instantiate(effect, effectpoint.transform.position, effectpoint.transform.rotation);

            Destroy(gameObject);

        }


    }
}
