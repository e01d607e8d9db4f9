/*
 * Spinning pickup: on contact with the Player-tagged object it sets the static booster flag, loads
 * PlayerController.timertoboost from PlayerPrefs, then destroys itself.
 */
using UnityEngine;

public class Boost : MonoBehaviour {

    public static bool booster;

    void Start () {

        booster = false;
	
	}
	void Update () {

        transform.Rotate(0f,16f,0f);
	
	}
    void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Player")
        {
            booster= true;

            PlayerController.timertoboost = PlayerPrefs.GetFloat("boosttimer");

            Destroy(gameObject);

        }
    }
}
