/*
 * Moves and steers the slider each frame: accelerometer tilt or the A and D keys rotate it around
 * Z within ±30°, and it translates forward by the static speed, doubled while Boost.booster is
 * set. When PlayerController.over is set, speed drops to 0. When InstantiationScript.poolbool is
 * set and the endpoint is nearer than 12 units, it detaches the tube, plays the dive and moves to
 * the endpoint; once timer runs out, it hides the main camera and slows time to 0.3.
 */
using UnityEngine;

public class PlayerControllers : MonoBehaviour {
    public GameObject left;
    public GameObject right;
    public Vector3 myRotation;
    public static float speed;
    public GameObject endpoint;
    float distance;
    public GameObject maincamera;
    public GameObject player;
    public GameObject tube;
    float centervar;
    public float timer;
    

    // Use this for initialization
    void Start () {

        Time.timeScale = 1;
        speed = 0.5f;
        timer = 0;

      

    }
	
	// Update is called once per frame
	void Update () {
      
        endpoint = GameObject.FindGameObjectWithTag("endpoint");

        transform.Rotate(0, 0, Input.acceleration.x * 2);

        if(PlayerController.over)
        {
            speed = 0;
        }

        else
        
        {

            if (InstantiationScript.poolbool)
            {
                distance = Vector3.Distance(gameObject.transform.position, endpoint.transform.position);

                if (distance < 12)
                {
                    // Start sets timer to 0, so unless it is changed the camera switch and
                    // slowdown begin on the first frame within range.
                    if(timer >0)
                    {
                        timer -= Time.deltaTime;
                        
                    }

                    if (timer <= 0)
                    {
                        maincamera.SetActive(false);
                        Time.timeScale = 0.30f;
                    }

                    tube.transform.SetParent(null);



                    player.GetComponent<Animator>().SetBool("dive", true);
                    gameObject.transform.LookAt(endpoint.transform.position);
                    // Moves 5 units per second toward the endpoint; with timeScale at 0.3 that
                    // becomes 1.5 units per real second.
                    transform.position = Vector3.MoveTowards(transform.position, endpoint.transform.position, Time.deltaTime * 5);
                }

                else
                {
                    transform.Translate(0, 0, speed);
                }
            }

            else if(Boost.booster == true)
            {
                transform.Translate(0, 0, speed * 2);
            }
            else
            {
                transform.Translate(0, 0, speed);
            }



            // Tilt beyond ±0.1 can steer 5° per frame; inside that dead zone center() eases the
            // angle back instead.
            if (Input.acceleration.x < -0.1)
            {
                if (transform.rotation.z < 326)
                {
                    leftturn();
                }

            }

            if (Input.acceleration.x > 0.1)
            {

                if (transform.rotation.z <= 30)
                {
                    Rightturn();
                }
            }

            if (Input.acceleration.x > -0.1)
            {
                if (Input.acceleration.x < 0.1)
                {
                    center();
                }

            }


            // Keys step 10° per frame; from 0, three frames of A reach the -30° clamp.
            if (Input.GetKey(KeyCode.A))
            {
                myRotation.z = Mathf.Clamp(myRotation.z - 10, -30, 30);
                transform.rotation = Quaternion.Euler(myRotation);
            }

            if (Input.GetKey(KeyCode.D))
            {
                myRotation.z = Mathf.Clamp(myRotation.z + 10, -30, 30);
                transform.rotation = Quaternion.Euler(myRotation);
            }



        }

    }

    public void leftturn()
    {
            myRotation.z = Mathf.Clamp(myRotation.z - 5, -30, 30);
            transform.rotation = Quaternion.Euler(myRotation);

        

    }

    public void Rightturn()
    {
            myRotation.z = Mathf.Clamp(myRotation.z + 5, -30, 30);
            transform.rotation = Quaternion.Euler(myRotation);
        
    }

    public void center()
    {
        // Eases 20% per frame toward the raw tilt, which lies within ±0.1 here, so the angle
        // settles near 0; starting from 30 with tilt 0.05, one frame gives 30 + (0.05 − 30) × 0.2
        // ≈ 24.01.
        myRotation.z = Mathf.Lerp(myRotation.z,Input.acceleration.x , 0.2f);
        transform.rotation = Quaternion.Euler(myRotation);

    }
}
