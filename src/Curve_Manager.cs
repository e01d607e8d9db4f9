/*
 * Drives the CurvedWorld bend on curvedworld: every 5 seconds a random pattern number goes into
 * counter, and each frame the matching branch moves _V_CW_Bend_X and _V_CW_Bend_Y toward that
 * pattern's targets. Counter starts at 1, so the first pattern is the linear dip of case 1. Each
 * branch rereads the controller with GetComponent, so curvedworld must carry a
 * CurvedWorld_Controller.
 */
using UnityEngine;

public class Curve_Manager : MonoBehaviour
{
    public GameObject general;
    public GameObject curvedworld;
    /// <summary>
    /// Pattern in effect: 1 and 3 to 9 have branches below, while 2 leaves the bend where it is.
    /// </summary>
    public int counter;
    bool check;
    /// <summary>
    /// Seconds left before the next random pattern; counted down in Update and reset to 5 once it
    /// reaches zero.
    /// </summary>
    public float timer = 5;


	// Use this for initialization
	void Start ()
    {
        counter = 1;
		
	}
	
	// Update is called once per frame
	void Update ()
    {



        if (counter == 1)
        {

            // Case 1 lowers both axes linearly at 3 units per second while both stay above -1;
            // from 0,0 that takes about a third of a second, and if either axis is already at -1
            // or below nothing moves.
            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -1f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y > -1f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X -= Time.deltaTime * 3f;
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y -= Time.deltaTime * 3f;

            }


        }
        if (counter == 3)
        {

            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y > -1f)
            {

                // Lerp with t 0.01 covers 1% of the remaining distance each frame, so it depends
                // on frame rate and never reaches the target: from 0 toward -10 the values go
                // -0.1, -0.199, and after about 300 frames roughly 5% of the distance remains.
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, -10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, 0f, 0.01f);

            }
            // This second test is separate, not an else: when both axes sit above -1, both blocks
            // run in the same frame, one easing X toward -10 and the other toward 0.
            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -1f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y > -11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, 0f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, -10f, 0.01f);

            }

        }
        if (counter == 4)
        {

            // The guards read the current bend, so a pattern may not move at all after the
            // previous one: once case 5 has eased Y from 0 to about 9.5, Y < 1 fails here and case
            // 4 leaves the bend unchanged.
            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X < 11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y < 1f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, 10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, 0f, 0.01f);

            }
        }
        if (counter == 5)
        {

            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -1f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y < 11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, 0f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, 10f, 0.01f);

            }
        }
        if (counter == 6)
        {

            // Lerp toward -10 stays above -11, so once passed this guard stays true; it only
            // blocks an axis that starts below -11.
            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y > -11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, -10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, -10f, 0.01f);

            }
        }
        if (counter == 7)
        {

            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X < 11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y < 11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, 10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, 10f, 0.01f);

            }

        }
        if (counter == 8)
        {

            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X > -11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y < 11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, -10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, 10f, 0.01f);

            }

        }
        if (counter == 9)
        {

            if (curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X < 11f && curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y > -11f)
            {

                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_X, 10f, 0.01f);
                curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y = Mathf.Lerp(curvedworld.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>()._V_CW_Bend_Y, -10f, 0.01f);

            }

        }

        // The check below runs in the same frame, so a new pattern is chosen as soon as the timer
        // crosses zero, giving a hold of about 5 seconds each.
        if (timer > 0)
        {

            timer -= Time.deltaTime;

        }

        if (timer <= 0)
        {

            // The integer Random.Range excludes its upper bound, so this picks 1 to 9; drawing the
            // current pattern again simply continues it.
            counter = Random.Range(1, 10);
            timer = 5f;

        }


    }
}
