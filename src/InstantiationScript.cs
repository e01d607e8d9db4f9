/*
 * Works from the position of its own object, which carries a collider. It builds the track ahead,
 * spawns pickups and ends the level. Update advances leveltimer and sets instantiatepool when a
 * timed level runs out, and spawns pickups on countdowns: a dil every 30 seconds while health is
 * below 70, coin rows every 5 seconds, magnets and flashes. Pickups are placed ahead on z and
 * nudged toward the centre. OnTriggerEnter adds the next pipe segment when a "next" trigger is
 * hit, cycling pipe1, pipe2, pipe3. In non-endless mode, once instantiatepool is set, it places
 * the finishing pool instead. A "finish" hit sets General.complete, and an "enemy" collision sets
 * General.failed. Start resets the statics because they survive scene reloads.
 */
using UnityEngine;

public class InstantiationScript : MonoBehaviour {


	public GameObject pipe1;
	public GameObject pipe2;
	public GameObject pipe3;
	public GameObject endpipe;
	public GameObject previous;
	/// <summary>
	/// counter picks the next segment: 1 gives pipe1, 2 gives pipe2, and anything else gives pipe3.
	/// </summary>
	public float timer, counter;
	float points = 8.97f;
	public GameObject point;
	public GameObject start;

	int countertoint;

	public GameObject coins;
	float coinstimer;

	public  GameObject left;
	public GameObject Right;
	public int positionforcoin;
	float timerformag;
	public GameObject magnet1;

	public GameObject flash;
	float flashtimer;


	public GameObject dil;
	public float diltimer;

	public GameObject pool;


	public static bool poolbool;
	public static float leveltimer;


	public static bool instantiatepool;

	
	public GameObject surfaceSplash;
	public GameObject watersplash;



	public static bool femaledisable;

	void Start ()
	{
		
		
		// Int arguments make the upper bound exclusive, so the first segment is pipe1 or pipe2,
		// never pipe3.
		counter = Random.Range (1, 3);
		
		
		timer = 3f;
		
		
		countertoint = 5;




		coinstimer = 5f;


		positionforcoin = 1;




		// The first magnet comes after 15 seconds; later ones come every 50.
		timerformag = 15f;

		// The first flash comes after 30 seconds; later ones come every 60.
		flashtimer = 30f;

		diltimer = 30;


		poolbool = false;

		leveltimer = 0f;


		instantiatepool = false;


		femaledisable = false;
		
		
	}


	
	void Update () 
	{
		
		// Counts scaled time, so it stops while timeScale is 0.
		leveltimer += Time.deltaTime;


		// The timed levels.
		if (MainMenu.levelNumber == 1 || MainMenu.levelNumber == 4 || MainMenu.levelNumber == 7 || MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13 ) 
		{
			



			// The goal was set in General.Start for the current level.
			if (leveltimer >= General.timertocomplete) 
			{
				
				
				instantiatepool = true;
				
				
			}
			
			
		}



		if (PlayerController.health < 70 ) 
		{

			// The countdown only runs while health is below 70, and it resumes where it left off.
			// The dil spawns 30 units ahead and 1 unit up.
			if (diltimer > 0) 
			{
				
				
				diltimer -= Time.deltaTime;
				
				
			}
			
			if (diltimer <= 0) 
			{
				
				
				
				Instantiate (dil, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y+1f, gameObject.transform.position.z+30), gameObject.transform.rotation);
				
				
				diltimer = 30f;
				
				
			}



		}



			

			
			if(coinstimer > 0 )
			{
				
				
				coinstimer-=Time.deltaTime;
				
			}



			// Spawns a row of four coins 10 units apart, 60 to 90 units ahead. On the right (x >
			// 0) the row sits 1.3 to the left, so at x = 1.5 the coins land at x = 0.2. On the
			// left it mirrors this, and at exactly 0 it is centred and only 0.1 up.
			if (coinstimer <= 0) 
			{
			
			if (gameObject.transform.position.x > 0) 
			{
				Instantiate (coins, new Vector3 (gameObject.transform.position.x - 1.3f, gameObject.transform.position.y + .6f, gameObject.transform.position.z + 60), gameObject.transform.rotation);
				
				Instantiate (coins, new Vector3 (gameObject.transform.position.x - 1.3f, gameObject.transform.position.y + .6f, gameObject.transform.position.z + 70), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x - 1.3f, gameObject.transform.position.y + .6f, gameObject.transform.position.z + 80), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x - 1.3f, gameObject.transform.position.y + .6f, gameObject.transform.position.z + 90), gameObject.transform.rotation);

				
				positionforcoin = 2;
				coinstimer=5;
			}

			if (gameObject.transform.position.x < 0) 
			{
				Instantiate (coins, new Vector3 (gameObject.transform.position.x + 1.3f, gameObject.transform.position.y + .5f, gameObject.transform.position.z + 60), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x + 1.3f, gameObject.transform.position.y + .5f, gameObject.transform.position.z + 70), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x + 1.3f, gameObject.transform.position.y + .5f, gameObject.transform.position.z + 80), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x + 1.3f, gameObject.transform.position.y + .5f, gameObject.transform.position.z + 90), gameObject.transform.rotation);




				
				positionforcoin = 2;
				coinstimer=5;
			}


			if (gameObject.transform.position.x == 0) 
			{
				Instantiate (coins, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + .1f, gameObject.transform.position.z + 60), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + .1f, gameObject.transform.position.z + 70), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + .1f, gameObject.transform.position.z + 80), gameObject.transform.rotation);

				Instantiate (coins, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + .1f, gameObject.transform.position.z + 90), gameObject.transform.rotation);

				
				positionforcoin = 2;
				coinstimer=5;
			}

			
			
			
		}
		
		
		
		
		if(timerformag  > 0 ) 
		{
			
			
			timerformag-= Time.deltaTime;
			
		}


			// When x is exactly 0 neither branch runs, so the timer stays at or below 0 and the
			// spawn is retried every frame until x is non-zero. The flash spawn below behaves the
			// same.
			if (timerformag <= 0) 
			{
			
			if (gameObject.transform.position.x > 0) 
			{

				Instantiate (magnet1, new Vector3 (gameObject.transform.position.x - 1, gameObject.transform.position.y + .7f, gameObject.transform.position.z + 100), gameObject.transform.rotation);
			
				timerformag = 50f;
			}
			if (gameObject.transform.position.x < 0) 
			{
				
				Instantiate (magnet1, new Vector3 (gameObject.transform.position.x  + 1, gameObject.transform.position.y + .7f, gameObject.transform.position.z + 100), gameObject.transform.rotation);
				
				
				timerformag = 50f;
			}
			
			
			
		}



		if(flashtimer  > 0 ) 
		{
			
			
			flashtimer-= Time.deltaTime;
			
		}
		
		
		if (flashtimer <= 0) 
		{
			
			if (gameObject.transform.position.x > 0) 
			{
				
				Instantiate (flash, new Vector3 (gameObject.transform.position.x - 1, gameObject.transform.position.y + .65f, gameObject.transform.position.z + 100), gameObject.transform.rotation);
				
				flashtimer = 60f;
			}
			if (gameObject.transform.position.x < 0) 
			{
				
				Instantiate (flash, new Vector3 (gameObject.transform.position.x  + 1, gameObject.transform.position.y + .65f, gameObject.transform.position.z + 100), gameObject.transform.rotation);
				
				
				flashtimer = 60f;
			}
			
			
			
		}
		
		
	}
	void OnTriggerEnter (Collider col)
	{
		
		if (col.gameObject.tag == "next") 
		{
			
			
			
			if (MainMenu.endless) 
			{
				
				if (counter == 1) 
				{
					
					// The new segment is placed at the 11th child (index 10) of the trigger's
					// parent, so that parent needs at least eleven children. It takes the
					// trigger's rotation.
					Instantiate (pipe1, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
					
					// Only the latest parent is kept, so the "previous" trigger destroys the
					// segment whose "next" trigger fired last.
					previous = col.gameObject.transform.parent.gameObject;
					points = points + 80.97f;
					
					counter = 2f;
					
					
				} 
				
				else if (counter == 2) 
				{
					
					
					Instantiate (pipe2, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
					
					
					previous = col.gameObject.transform.parent.gameObject;
					
					points = points + 80.97f;
					
					
					counter = 3f;
					
					
					
				} 
				else 
				{
					
					
					
					
					Instantiate (pipe3, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
					
					previous = col.gameObject.transform.parent.gameObject;
					
					counter = 1f;
				}
				
				
			}
			else 
			{


				// Outside endless mode pipes keep coming until instantiatepool is set.
				if (!instantiatepool) {
					if (counter == 1) 
					{
						
						Instantiate (pipe1, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
						
						previous = col.gameObject.transform.parent.gameObject;
						points = points + 80.97f;
						
						counter = 2f;
						
						
					} 
					
					else if (counter == 2) 
					{
						
						
						Instantiate (pipe2, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
						
						
						previous = col.gameObject.transform.parent.gameObject;
						
						points = points + 80.97f;
						
						
						counter = 3f;
						
						
						
					} 
					else 
					{
						
						
						
						
						Instantiate (pipe3, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z), col.gameObject.transform.rotation);
						
						previous = col.gameObject.transform.parent.gameObject;
						
						counter = 1f;
					}



				}

				// From then on, every "next" trigger spawns the pool, 3 units lower and 10 further
				// ahead, rotated like the spawn child.
				if (instantiatepool) 
				
				{

					// Female_Character checks this flag each frame, sets its speed to 0 and
					// deactivates itself.
					femaledisable = true;
					
					
					Instantiate (pool, new Vector3 (col.gameObject.transform.parent.transform.GetChild (10).transform.position.x, col.gameObject.transform.parent.transform.GetChild (10).transform.position.y - 3f, col.gameObject.transform.parent.transform.GetChild (10).transform.position.z + 10f), col.gameObject.transform.parent.transform.GetChild (10).rotation);
					
					poolbool = true;
					
					
				}
				
			}
			
			
		}
		
		
		if (col.gameObject.tag == "previous") 
		{
			
			Destroy (previous);
			
			
		}
		// Both splashes appear 5 units behind the finish trigger. Completion needs position 1 or
		// 2, so with position still 0 the level does not complete here.
		if (col.gameObject.tag == "finish")

		{
			Instantiate (surfaceSplash, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z-5f), col.transform.rotation);

			
			Instantiate (watersplash, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z-5f), col.transform.rotation);


			if (General.position == 1) 
			{
				
				General.complete = true;
				
				
			}
			if (General.position == 2) 
			{
				
				General.complete = true;
				
				
			}
		}


		
		
	}


		void OnCollisionEnter (Collision collision)
		{



		if (collision.gameObject.tag == "enemy") 
		{
			
			Debug.Log ("fail");

			// General.Update turns this into the three-second countdown and then the failed panel.
			General.failed = true;


		}




		}
}
