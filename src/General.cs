/*
 * Runs the gameplay HUD and the level outcome. Start resets static state that other scripts leave
 * behind, shows a banner unless ADSUNLOCK is 1, sets the goal for MainMenu.levelNumber and tints
 * the slide material. Update copies PlayerController's coins, distance and health to the UI, ranks
 * the player against Enemy along z, and raises InstantiationScript.instantiatepool when a coin or
 * distance goal is met. It also reacts to the failed and complete flags that InstantiationScript
 * sets. The public methods are UI button handlers: they pause, resume, reload scenes, add the
 * run's coins to PlayerPrefs "totalcoins", and quit.
 */
using UnityEngine;
using UnityEngine.UI;
using StartApp;
using VacuumShaders.CurvedWorld;

using Heyzap.Internal;
using Heyzap;
using UnityEngine.Advertisements;
using admob;

public class General : MonoBehaviour
{
	public GameObject MainPanel;
	public Text Distance;
	public GameObject Pausepanel;
	public GameObject CompletePanel;
	public GameObject FailedPanel;
	public GameObject QuitPanel;
	public Image Health;
	public Text Coins;
	
	public static bool complete;
	public static bool failed;
	/// <summary>
	/// Levels 1, 4, 7, 10 and 13 are timed in InstantiationScript. Level 0 sets a time that
	/// nothing reads.
	/// </summary>
	public static float timertocomplete;
	public static int coinstocomplete;
	public static float distancetocomplete;
	
	/// <summary>
	/// Delay before the complete panel appears after General.complete is set; Start puts it at one
	/// second.
	/// </summary>
	private float timer;

	public GameObject player;
	public Material slide;
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so this holds 1 to 8.
	/// </summary>
	public int materialcounter;
	public Text finalcoins;
	public Text finaldistance;

	public static bool nextbool;
	public GameObject BoostPanel;

	bool comp;


	/// <summary>
	/// Limits the end-of-level interstitial to one per scene. The complete path and FailedForSure
	/// share it.
	/// </summary>
	bool once;

	public GameObject Enemy;
	/// <summary>
	/// 1 while the player is ahead of Enemy on z, 2 while behind. It stays 0 until Enemy is active
	/// and the z values differ.
	/// </summary>
	public static int position;
	
	public Text first;
	public Text second;
	public GameObject Env;

	public GameObject WaterPanel;
	/// <summary>
	/// Drives a six-second show/hide cycle of WaterPanel in Update.
	/// </summary>
	private float timerforwater;
	public GameObject guicam;
	


	public GameObject BeforFAilPanel;
	/// <summary>
	/// Countdown in seconds, shown on beforefail, between a fail and the failed panel.
	/// </summary>
	public float timerforfail;
	public Text beforefail;

	
	// Use this for initialization
	void Start () 
	{

	
		timerforfail = 3f;

		guicam.SetActive (false);
		position = 0;
	
	




		Admob.Instance().removeNativeBanner("loading");
		Admob.Instance().removeNativeBanner("panel");




		once = false;


		// Static fields keep their values across scene loads. Without these resets, a restart
		// would carry over the last run's magnet, boost and shield state.
		Coin.magnettimer = 0f;
		PlayerController.timertoboost = 0f;
		Shield.active = false;
		
		
		comp = false;
				timer = 1f;
		
		// Cleared here because RestartButton reloads the scene, while these statics would
		// otherwise still hold the outcome of the last run.
		complete = false;
		failed = false;
		
		
		materialcounter = Random.Range (1, 9);
		nextbool = false;


		timerforwater = 6f;


			

		
	


		
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) 
		{
			
			
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
			
			
			
			
		}

		
		
		// Goals repeat in a cycle of three: levels 1, 4, 7, 10 and 13 use time, 2, 5, 8, 11 and 14
		// use coins, and 3, 6, 9, 12 and 15 use distance. Update and InstantiationScript check the
		// matching field.
		switch (MainMenu.levelNumber)
		{
			
			
			
			
			
			
		case 0:
			
			
			
			timertocomplete = 100000000000000f;
			
			
			
			break;
			
			
			
		case 1:
			
			
			
			timertocomplete = 30f;
			
			break;
			
			
			
		case 2:
			
			
			
			coinstocomplete = 20;

			
			
			break;
			
			
			
		case 3:
			
			
			
			distancetocomplete = 100;
			
			
			
			break;
			
			
			
		case 4:
			
			
			timertocomplete = 60f;
			
			
			break;
			
			
			
		case 5:
			
			
			
			coinstocomplete=50;
			
			
			break;
			
			
			
		case 6:
			
			
			
			distancetocomplete=250;
			
			
			break;
			
		case 7:
			
			
			
			timertocomplete = 150f;
			
			
			break;
			
			
			
		case 8:
			
			
			
			coinstocomplete = 100;
			
			
			
			break;
			
			
			
		case 9:
			
			
			
			distancetocomplete = 400;
			
			
			
			break;
			
			
			
		case 10:
			
			
			timertocomplete = 180f;
			
			
			break;
			
			
			
		case 11:
			
			
			
			coinstocomplete = 150;
			
			
			
			break;
			
			
			
		case 12:
			
			
			
			distancetocomplete=500;
			
			
			break;
			
			
			
		case 13:
			
			
			
			timertocomplete = 240f;
			
			
			break;
			
			
			
		case 14:
			
			
			
			coinstocomplete = 200;
			
			
			break;
			
			
			
		case 15:
			
			
			
			distancetocomplete = 600;
			
			
			
			break;
			
			
		}
		
		
		
		
		// Tints the shared slide material. Alpha is 238 of 255 in every case.
		switch(materialcounter)
		{
			
			
		case 1:
			
			
			slide.color = new Color32(90,0,0,238);
			
			
			
			
			
			break;
			
			
			
		case 2:
			
			
			
			slide.color = new Color32(90,56,0,238);
			
			
			
			
			
			break;
			
			
			
		case 3:
			
			
			
			slide.color = new Color32(83,90,0,238);
			
			break;
			
			
			
		case 4:
			
			
			
			slide.color = new Color32(29, 90, 0,238);
			
			
			
			break;
			
			
			
		case 5:
			
			
			
			slide.color = new Color32(0,90,60,238);
			
			
			break;
			
			
			
		case 6:
			
			
			
			slide.color = new Color32(0,86,90,238);
			
			
			
			break;
			
			
			
		case 7:
			
			
			
			slide.color = new Color32(3,0,90,238);
			
			
			
			break;
			
			
			
		case 8:
			
			
			
			slide.color = new Color32(52,0,90,238);
			
			break;
			
			
			
		case 9:
			
			
			
			slide.color = new Color32(9,0,58,238);
			
			
			
			break;
			
			
			
		}
		
		
		
		// Stops the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	void Update () 
	{

		// F0 rounds to whole seconds, so 2.6 shows as "3".
		beforefail.text = timerforfail.ToString ("F0");



		if ( WarningPanel.start) 
		{




			// While the game is paused, the GUI camera is switched on.
			if (Time.timeScale == 0) 
			{
				guicam.SetActive(true);
			}

			// WaterPanel cycle: from 6 the timer counts down to 5 without touching the panel, then
			// hides the panel for about five seconds. At 0 the panel is shown and the timer goes
			// back to 6.
			if (timerforwater > 5) 
		{
			
			
			
			timerforwater-=Time.deltaTime;
			
			
		}
		if (timerforwater < 5 && timerforwater >= 0) 
		{
			
			WaterPanel.SetActive(false);
			timerforwater-=Time.deltaTime;
			
			
		}
			if (timerforwater <= 0) 
				{
					
					
					WaterPanel.SetActive(true);
					timerforwater = 6f;
					
					
			}



		
		
		// Keeps the environment 7.5 units below the player and spins it 0.15 degrees per frame.
		Env.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y -7.5f, player.transform.position.z);
		Env.transform.Rotate (0f, .15f, 0f);



		}



		
		
		
		finalcoins.text = PlayerController.coins.ToString ("F0");
		finaldistance.text = PlayerController.distance.ToString ("F2");
		
		
		
		
		// The rank labels change only while the rival runner is still active.
		if (InstantiationScript.femaledisable == false) 
		{
			if (position == 1) 
			{
				
				first.enabled = true;
				second.enabled = false;
				
				
			}
			if (position == 2) 
			{
				
				first.enabled = false;
				second.enabled = true;
				
				
			}
		}

		// If both z values are equal, position keeps its previous value.
		if (Enemy.activeInHierarchy) 
		{
			
			
			if (player.transform.position.z > Enemy.transform.position.z)
			{
				
				position = 1;
				
				
			}
			
			
			if (player.transform.position.z < Enemy.transform.position.z)
			{
				
				position = 2;
				
				
			}
			
		}
		if (PlayerController.boosting) 
		{
			
			
			BoostPanel.SetActive(true);
			
			
		}
		else 
		{
			
			
			BoostPanel.SetActive(false);
			
			
		}
		
		
		
		
		
		Distance.text=PlayerController.distance.ToString("F2");
		
		// Moves the bar at most half its length per second toward health divided by 100. A drop
		// from full to half takes about one second.
		Health.fillAmount = Mathf.MoveTowards (Health.fillAmount, PlayerController.health/100, Time.deltaTime/2);
		
		
		Coins.text=PlayerController.coins.ToString();
		
		
		
		// On Android the back button arrives as Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{

			admob.Admob.Instance().removeNativeBanner("gameplay");
			PlayerControllers.speed=0;
			QuitPanel.SetActive(true);
		}
		
		
		
		
		// Coin-goal levels. Setting instantiatepool makes InstantiationScript spawn the pool
		// instead of a pipe at the next "next" trigger.
		if (MainMenu.levelNumber == 2 || MainMenu.levelNumber == 5 || MainMenu.levelNumber == 8 || MainMenu.levelNumber == 11 || MainMenu.levelNumber == 14) 
		{
			
			if (PlayerController.coins >= coinstocomplete )
			{
				
				InstantiationScript.instantiatepool = true;
			}
			
			
		}
		// Distance-goal levels; they end the same way as coin goals.
		if (MainMenu.levelNumber == 3 || MainMenu.levelNumber == 6 || MainMenu.levelNumber == 9 || MainMenu.levelNumber == 12 || MainMenu.levelNumber == 15) 
		{
			
			if (PlayerController.distance >= distancetocomplete) 
			{
				
				
				InstantiationScript.instantiatepool = true;
				
				
			}
			
			
		}



		// failed comes from a collision with an "enemy". The panel counts down three seconds, then
		// FailedForSure runs on every later frame while failed stays true.
		if (failed == true) 
		{
			if (timerforfail > 0) 
			{
				timerforfail -= Time.deltaTime;
				BeforFAilPanel.SetActive (true);
			
			
			}

			if (timerforfail <= 0) 
				{
					
					FailedForSure();
					
					
			}
			BeforFAilPanel.SetActive (timerforfail > 0);
		}
		if (complete == true) 
		{



			// Removed on every frame while complete is true, not once.
			admob.Admob.Instance().removeBanner("defaultBanner");

			// timer runs one second before the panel shows. It is already at or below 0 by the
			// time timeScale is set to 0, so the zero deltaTime does not stall it.
			if (timer > 0)
			{
				
				timer -= Time.deltaTime;
			}
			
			if (timer <= 0) 
			{
				

				if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) 
				{

					if (!once) 
					{

						if (admob.Admob.Instance().isInterstitialReady())
						{
							
							admob.Admob.Instance().showInterstitial();
							admob.Admob.Instance().loadInterstitial();
							once = true;
							
						}
						else 
						{
						
							StartAppWrapper.showAd();
							StartAppWrapper.loadAd();
							once = true;
						}



					}


				}
				
				
				// Setting timeScale to 0 freezes every deltaTime-driven timer and movement in the
				// scene.
				Time.timeScale = 0;
				CompletePanel.SetActive(true);
				
				Time.timeScale = 0f;

				// Unlocks the next level's PlayerPrefs key. Level 15 has no next key, so nothing
				// is written for it.
				if (MainMenu.levelNumber == 1)
				{
					
					PlayerPrefs.SetInt("Level2",1);
					
				}
				
				if (MainMenu.levelNumber == 2)
				{
					
					PlayerPrefs.SetInt("Level3",1);
				}


				if (MainMenu.levelNumber == 3)
				{
					
					PlayerPrefs.SetInt("Level4",1);
					
				}
				
				if (MainMenu.levelNumber == 4)
				{
					
					PlayerPrefs.SetInt("Level5",1);
				}
				if (MainMenu.levelNumber == 5)
				{
					
					PlayerPrefs.SetInt("Level6",1);
					
				}
				
				if (MainMenu.levelNumber == 6)
				{
					
					PlayerPrefs.SetInt("Level7",1);
				}
				if (MainMenu.levelNumber == 7)
				{
					
					PlayerPrefs.SetInt("Level8",1);
					
				}
				
				if (MainMenu.levelNumber == 8)
				{
					
					PlayerPrefs.SetInt("Level9",1);
				}
				if (MainMenu.levelNumber == 9)
				{
					
					PlayerPrefs.SetInt("Level10",1);
					
				}
				
				if (MainMenu.levelNumber == 10)
				{
					
					PlayerPrefs.SetInt("Level11",1);
				}
				if (MainMenu.levelNumber == 11)
				{
					
					PlayerPrefs.SetInt("Level12",1);
					
				}
				
				if (MainMenu.levelNumber == 12)
				{
					
					PlayerPrefs.SetInt("Level13",1);
				}
				if (MainMenu.levelNumber == 13)
				{
					
					PlayerPrefs.SetInt("Level14",1);
					
				}
				
				if (MainMenu.levelNumber == 14)
				{
					
					PlayerPrefs.SetInt("Level15",1);
				}
				
				
			}
			
		}
		
	}
	
	
	
	
	public void PauseButton()
	{
		
		
		
		// Pause tries ads in order: Heyzap interstitial, then Unity Ads, then StartApp.
		admob.Admob.Instance().removeBanner("defaultBanner");
		
		
		
		
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) 
		{
			
			
			if (HZInterstitialAd.IsAvailable()) 
			{
				
				
				HZInterstitialAd.Show();
				
				
				
			} 
			else if (Advertisement.IsReady()) 
			{
				
				
				
				Advertisement.Show();
				
				
				
			}
			
			
			else 
			{
				
				
				StartAppWrapper.showAd();
				
				StartAppWrapper.loadAd();
				
				
			}
			
			
		}
		
		Time.timeScale = 0;
		
		// Stops the separate PlayerControllers movement as well as scaled time.
		PlayerControllers.speed=0f;

		
		Pausepanel.SetActive(true);
		
	}
	
	public void ResumeButtom()
	{

		guicam.SetActive (false);



		admob.Admob.Instance().removeNativeBanner("panel");
		
		
		
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) 
		{
			
			
			
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
			
			
		}
		
		
		Time.timeScale = 1;
		
		// Restores movement to the fixed 0.5, not to any speed held before the pause.
		PlayerControllers.speed=.5f;




		Pausepanel.SetActive(false);
		
	}

	public void RestartButton()
	{
		admob.Admob.Instance().removeNativeBanner("panel");




		// Adds this run's coins to the stored total before the reload.
		PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + PlayerController.coins);
		Application.LoadLevel (Application.loadedLevel);
	}
	public void NextButton()
	{

		admob.Admob.Instance().removeNativeBanner("panel");


		PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + PlayerController.coins);

		nextbool = true;

		// Clears both level fields before loading build index 2.
		MainMenu.levelNumber = MainMenu.leveltoload = 0;
		Application.LoadLevel (2);




	}

	public void MainMenuButton()
	{
		admob.Admob.Instance().removeNativeBanner("panel");


		PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + PlayerController.coins);
		MainMenu.leveltoload = 0;
		Application.LoadLevel (2);
	}
	public void QuitMenuYes()
	{
		
		Application.Quit();
		
	}
	public void QuitMenuNo()
	{

		
		QuitPanel.SetActive(false);
		Pausepanel.SetActive(true);
		
		
	}
	
	/// <summary>
	/// Hides the countdown, drops the banner, shows at most one interstitial (falling back to
	/// StartApp), freezes time and shows the failed panel.
	/// </summary>
	public void FailedForSure()
	{

		BeforFAilPanel.SetActive (false);

		admob.Admob.Instance().removeBanner("defaultBanner");
		
		
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) 
		{
			
			if (!once) 
			{

			
			if (admob.Admob.Instance().isInterstitialReady())
			{
				
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
				once = true;

			
			}
			else 
			{



						StartAppWrapper.showAd();
						
						StartAppWrapper.loadAd();
					once = true;
			}
			}
			
			
		}
		
		
		
		Time.timeScale = 0;
		FailedPanel.SetActive(true);
		
	}

	public void Skip()
	{

		// Zeroing the countdown also makes Update's failed branch call FailedForSure on later
		// frames.
		timerforfail = 0;
		BeforFAilPanel.SetActive (false);
		FailedForSure ();

	}
}
