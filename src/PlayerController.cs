/*
 * Keeps the run's shared state in static fields such as health, distance, coins, over and
 * boosting, and updates it each frame. Update adds distance, clears the hit animation after a
 * second, flags failure at low health, counts down the magnet and shield timers and drives the
 * boost. OnTriggerEnter handles barrier hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {


    public static float speed;
    public GameObject right;
    public GameObject left;
    public bool leftlook;
    public bool rightlook;
    public bool hit;
    public static float timertoboost;
    public GameObject coinffect;
    public GameObject magneteffect;
    public GameObject boosteffect;
    public GameObject shieldeffect;
    public GameObject coin;
    public GameObject magnet;
    public GameObject bost;
    public GameObject shield;
    bool once;
    GameObject tempBost;
    public GameObject magimg;
    public GameObject Ragdoll;
    public static float health;
    public static bool over;
    public float hittimer;
    public static float distance;
    public static int coins;
    public GameObject hitsound;
    public static bool boosting;

    // Use this for initialization
    void Start ()
    {

        Time.timeScale = 1;
        once = false;
        health = 100;
        over = false;
        hittimer = 1;
        coins = 0;
        distance = 0;
    }

    // Update is called once per frame
    void Update() {

        // Distance grows 1 per second, or 5 while boosting, and stops once health falls to 1 or
        // General.complete is set.
        if (health > 1 && !General.complete)
        {
            

            if (Boost.booster == true)
            {
                distance += Time.deltaTime * 5;
            }
            else
            {
                distance += Time.deltaTime;
            }
            
        }

        if (GetComponent<Animator>().GetBool("hit") == true)
        {
            if (hittimer > 0)
            {
                hittimer -= Time.deltaTime;
            }

            if (hittimer <= 0)
            {
                GetComponent<Animator>().SetBool("hit", false);
                hittimer = 1;
            }

        }

        // Each barrier costs 33, so three hits take 100 to 1, which counts as failed.
        if (health <= 1)
        {
            General.failed = true;
        }

        // Only counts down here; nothing in this class clears Coin.magnet.
        if (Coin.magnet)
        {
            Coin.magnettimer -= Time.deltaTime;
            magimg.SetActive(true);
        }

        else
        {
            magimg.SetActive(false);
        }

        // The shield's shared timer; ObstecleScript brings the colliders back once it runs out.
        if (Shield.active)
        {
            ObstecleScript.timer -= Time.deltaTime;
        }

        if (Boost.booster == true)
        {

            if (timertoboost > 0)
            {


                // once limits the boost effect to a single instance per boost; when timertoboost
                // runs out the effect is destroyed and once is reset.
                if (once == false)
                {

                    tempBost = Instantiate(bost, boosteffect.transform.position, boosteffect.transform.rotation);

                    once = true;
                }

                boosting = true;

                

                // Adds a forward step of speed * 5 each frame while the boost lasts.
                transform.Translate(0, 0, speed * 5);
                timertoboost = timertoboost - Time.deltaTime;

            }


            if (timertoboost <= 0)
            {

                boosting = false;
                Destroy(tempBost);
                Time.timeScale = 1;
                once = false;
                Boost.booster = false;

            }

        }


    }

    void OnTriggerEnter(Collider col)

   {

        if (col.gameObject.tag == "barrier")
        {
            hitsound.GetComponent<AudioSource>().Play();
            GetComponent<Animator>().SetBool("hit", true);
            Destroy(col.gameObject);
            hit = true;
            health = health - 33;
        }

        
    }
}
