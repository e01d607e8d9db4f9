using UnityEngine;

/// <summary>
/// While a shield is active, turns off the box colliders of every listed obstacle, then turns them
/// back on and ends the shield once the timer runs out.
/// </summary>
public class ObstecleScript : MonoBehaviour {

    public GameObject[] LevelObstacles;


    public static float timer;


	// Use this for initialization
	void Start () {
        // Every obstacle object sets the same static timer while no shield runs, and Shield resets
        // it to 3 on pickup.
        if (!Shield.active) timer = 3;
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Shield.active)
        {
            // PlayerController counts the timer down while the shield is active.
            if(timer > 0)
            {
                for (int I = 0; I < LevelObstacles.Length; I++)
                {
                    LevelObstacles[I].GetComponent<BoxCollider>().enabled = false;
                    
                }

            }

            if(timer <= 0)
            {

                for (int I = 0; I < LevelObstacles.Length; I++)
                {
                    LevelObstacles[I].GetComponent<BoxCollider>().enabled = true;
                }

                Shield.active = false;

            }


        }

	}
}
