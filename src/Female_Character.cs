/*
 * Moves a rival runner forward along its own z axis each frame at a shared static speed, and picks
 * a new speed every eight seconds. It also steers the runner toward a left or right anchor object,
 * tilting it, based on keys or device tilt. Once InstantiationScript.femaledisable is set, it
 * deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Female_Character : MonoBehaviour {

	public GameObject Male_Player;
	public float random;
	public float timer;
	/// <summary>
	/// Static so other scripts can move at this pace without a reference. Female_Cubes translates
	/// by it each frame. Start puts it back to 0.5 when the scene loads.
	/// </summary>
	public static float female_speed;
	private float distance;
	public GameObject left;
	public GameObject right;
	public GameObject center;
	bool once;

	public Vector3 FemaleRotation;



	
	
	
	// Use this for initialization
	void Start () {

	


	Time.timeScale = 1f;
		timer = 8f;
		random = 10f;
		female_speed = 0.5f;
		once = false;

	
	}
	
	// Update is called once per frame
	void Update () {


		Debug.Log (InstantiationScript.femaledisable);

		if (InstantiationScript.femaledisable == true) {



			
			female_speed = 0f;
			gameObject.SetActive(false);
			
			
		} else {
			
			
			// The move is a fixed amount per frame with no deltaTime scaling, so ground covered
			// per second rises with frame rate.
			transform.Translate(0,0,female_speed);
			
			
		}



		if (timer > 0) 
		{
			
			timer -= Time.deltaTime;
			
			
		}
		if (timer <= 0) 
		{
			// Picks a speed between 0.45 and 0.55 units per frame, then restarts the eight-second
			// countdown.
			female_speed = Random.Range(0.45f,0.55f);
			
			timer = 8f;
			
			
		}





		if(Input.GetKey(KeyCode.D) || Input.acceleration.x > 0.1f)
				
			{
			
				FemaleLeft();
			// Lerp by deltaTime*5 closes a share of the remaining gap each frame: at 60 fps that
			// is 5/60, about 8%. The runner eases toward the anchor and never snaps to it.
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, left.transform.position,  Time.deltaTime * 5);

	
			}

			else if (Input.GetKey(KeyCode.A) || Input.acceleration.x < -0.1f)
				{

				FemaleRight();
			
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, right.transform.position,  Time.deltaTime * 5);
				
				}
		else 
		{
			// With no input the runner follows the same path as the A or left-tilt branch.
			FemaleRight();
		
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, right.transform.position,  Time.deltaTime * 5);
			
			
		}
		
			
		
		
	}
		public void FemaleLeft()
		{
			// Each call turns 5 degrees and is clamped to ±30, so six calls in a row take it from
			// 0 to the limit.
			FemaleRotation.z = Mathf.Clamp(FemaleRotation.z - 5, -30, 30);
		

			transform.rotation = Quaternion.Euler(FemaleRotation);
		
		}
		
		public void FemaleRight()
		{
			FemaleRotation.z = Mathf.Clamp(FemaleRotation.z +5, -30, 30);
			
		
			transform.rotation = Quaternion.Euler(FemaleRotation);
		}
		
		

		
	
	

}
