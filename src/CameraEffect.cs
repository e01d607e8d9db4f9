/*
 * Repeats a splash cycle: the timer counts down from 10 and, once between 5 and 4, spawns Splash
 * at splashpoint and jumps to 3; at -2 it destroys the remembered splash and restarts at 10.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour
{
    public GameObject Splash;
    public float timer;
    public GameObject splashpoint;
    public GameObject splashtodestroy;
	// Use this for initialization
	void Start ()
    {
        timer = 10f;

	}
	
	// Update is called once per frame
	void Update ()
    {

        if (timer > -2)
        {

            timer -= Time.deltaTime;

        }

        if (timer <= -2)
        {
            Destroy(splashtodestroy);

            timer = 10f;
        }

        if (timer < 5 && timer > 4)
        {
            Instantiate(Splash, splashpoint.transform.position, splashpoint.transform.rotation);

            splashtodestroy = GameObject.FindGameObjectWithTag("splash");

            timer = 3f;

        }

	}
}
