/*
 * Drives the main menu: button handlers open and close panels, and the chosen mode reaches the
 * next scene through the static fields endless, levelNumber and leveltoload, which Loading reads
 * to pick its scene. Start initialises every ad SDK, and Update polls PlayerPrefs each frame to
 * hide the lock over each unlocked level. A level handler shows the goal text and, only when its
 * "LevelN" key is 1, stores the selection and enables the play button that leads to FinalPlay.
 * Apart from QuitButton, ads are shown only while the "ADSUNLOCK" key is not 1.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using StartApp;
using System.Collections.Generic;


public class MainMenu : MonoBehaviour
{

    public GameObject MainPanel;
    public GameObject Modepnel;
    public GameObject Levelspanel;
    public GameObject ScrolLView;
    public GameObject ShopPanel;
    public GameObject settingspanel;
    public GameObject quitpanel;
    public GameObject UpgradesPanel;
    /// <summary>
    /// Static so the choice outlives this scene; only EndlessMode sets it true, while Start and
    /// each unlocked level selection reset it to false.
    /// </summary>
    public static bool endless;
    /// <summary>
    /// 0 for endless, otherwise the selected level from 1 to 15; static, so the value outlives this
    /// scene.
    /// </summary>
    public static int levelNumber;
    public Slider Volume;
    /// <summary>
    /// Scene index Loading opens when its timer ends; every selection in this class sets it to 1.
    /// </summary>
    public static int leveltoload;
    public Text LevelText;
    public GameObject playButton;
    /// <summary>
    /// Lock overlays for levels 2 to 15; Update hides each one once its "LevelN" key is 1. Level 1
    /// has no lock.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    public GameObject lock14;
    public GameObject lock15;

    /// <summary>
    /// Kept hidden until timerforch2 runs out, one second after Start.
    /// </summary>
    public GameObject cahracter2;
    float timerforch2;


    void Start()
    {


        // Resets time in case the previous scene left it slowed.
        Time.timeScale = 1;
        timerforch2 = 1;

        // The slider is not restored from storage, so each visit to the menu starts at full
        // volume; Update copies it into AudioListener.volume.
        Volume.value = 1f;
        endless = false;
        // Nothing is selected on entry, so the goal text stays empty and the play button hidden
        // until a level handler runs.
        LevelText.text = string.Empty;
        playButton.SetActive(false);

        // General.nextbool, when set elsewhere, reopens the level list directly; clearing it
        // limits that to the next entry only.
        if (General.nextbool)
        {
            Levelspanel.SetActive(true);
            ScrolLView.SetActive(true);
            General.nextbool = false;
        }

        // Preloads an interstitial so the back handlers can show one when isInterstitialReady is
        // true.
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_AD_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
        admob.Admob.Instance().loadInterstitial();



        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        // Fetches a Heyzap interstitial for QuitButton to show.
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();


        // StartApp is the fallback whenever no AdMob interstitial is ready.
        StartAppWrapper.init();
        StartAppWrapper.loadAd();

        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

        // Only the keys matter: they are copied into the string array Vungle.init expects, and the
        // bool values are not read.
        Dictionary<string, bool> placements = new Dictionary<string, bool>
    {
        {"DEFAULT90163", false}
    };
        string[] placementsArray = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementsArray, 0);

        Vungle.init("YOUR_VUNGLE_APP_ID", placementsArray);
        Vungle.loadAd("DEFAULT90163");

        // Removes the native banner Loading shows, in case this scene is reached after it.
        admob.Admob.Instance().removeNativeBanner("loading");


        // The splash is skipped once ads are unlocked.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            StartAppWrapper.showSplash();
        }

    }

    void Update()
    {
        Debug.Log(PlayerPrefs.GetInt("Level4"));

        // timerforch2 counts down from 1 and the character is enabled once it reaches 0; after
        // that it stays active.
        if (timerforch2 > 0)
        {
            timerforch2 -= Time.deltaTime;
        }

        if (timerforch2 <= 0)
        {
            cahracter2.SetActive(true);
        }



        // On Android the back button arrives as Escape, so it opens the quit prompt.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitpanel.SetActive(true);
        }

        // Applied every frame so slider moves take effect at once.
        AudioListener.volume = Volume.value;

        // Locks are only hidden here, never shown again, and because the checks repeat every frame
        // a level unlocked while the menu is open loses its lock immediately.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            lock2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            lock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            lock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            lock5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            lock6.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            lock7.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level8") == 1)
        {

            lock8.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            lock9.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            lock10.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            lock11.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            lock12.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            lock13.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            lock14.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            lock15.SetActive(false);
        }

    }

    /// <summary>
    /// Shows the top-left banner unless ads are unlocked; ModeBack removes it.
    /// </summary>
    public void play()
    {




        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {

            admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }

        Modepnel.SetActive(true);
    }

    public void settingsbutton()
    {
        settingspanel.SetActive(true);

    }

    public void shopButton()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }

        ShopPanel.SetActive(true);
    }

    /// <summary>
    /// Only opens the list; the mode and level are decided by the level handler chosen next.
    /// </summary>
    public void LevelsMode()
    {

        Levelspanel.SetActive(true);
        ScrolLView.SetActive(true);


    }

    /// <summary>
    /// Endless mode bypasses the level list and play button, loading scene 2 at once with
    /// levelNumber 0.
    /// </summary>
    public void EndlessMode()
    {
        leveltoload = 1;
        levelNumber = 0;
        endless = true;
        Application.LoadLevel(2);

    }

    /// <summary>
    /// Level 1 is always playable, so unlike the others it has no PlayerPrefs check.
    /// </summary>
    public void Level1()
    {

        playButton.SetActive(true);
        leveltoload = 1;
        levelNumber = 1;
        endless = false;
        LevelText.text = "Slide for more than <color=red>30 seconds</color>";

    }

    /// <summary>
    /// The goal text is shown even for a locked level; when locked, only the play button is hidden,
    /// and leveltoload, levelNumber and endless keep whatever an earlier selection set.
    /// </summary>
    public void Level2()
    {
        LevelText.text = "collect more than <color=red>20 coins</color>";

        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            leveltoload = 1;
            levelNumber = 2;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    /// <summary>
    /// Goals rotate by type: slide time in levels 1, 4, 7, 10 and 13, coins in 2, 5, 8, 11 and 14,
    /// distance in 3, 6, 9, 12 and 15, each handler following the Level2 pattern with its own key.
    /// </summary>
    public void Level3()
    {
        LevelText.text = "cover a distance of more than <color=red>100 meters</color>";

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            leveltoload = 1;
            levelNumber = 3;
            leveltoload = 1;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level4()
    {
        LevelText.text = "Slide for more than <color= red>1 mintute</color>";

        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            leveltoload = 1;
            levelNumber = 4;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level5()
    {
        LevelText.text = "collect more than <color=red>50 coins</color>";

        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            leveltoload = 1;
            levelNumber = 5;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level6()
    {
        LevelText.text = "cover the distance of <color=red>250 meters</color>";

        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            leveltoload = 1;
            levelNumber = 6;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level7()
    {
        LevelText.text = "slide for <color=red>2.5 minutes</color>";

        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            leveltoload = 1;
            levelNumber = 7;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level8()
    {
        LevelText.text = "collect <color=red>100 coins</color>";

        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            leveltoload = 1;
            levelNumber = 8;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level9()
    {
        LevelText.text = "cover the distance of <color=red>400 meters</color>";

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            leveltoload = 1;
            levelNumber = 9;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level10()
    {

        LevelText.text = "slide for <color=red>3 minutes</color>";

        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            leveltoload = 1;
            levelNumber = 10;

            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level11()
    {
        LevelText.text = "collect <color=red>150 coins</color>";

        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            leveltoload = 1;
            levelNumber = 11;

            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level12()
    {

        LevelText.text = "cover the distance of <color=red>500 meters</color>";

        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            leveltoload = 1;
            levelNumber = 12;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level13()
    {
        LevelText.text = "slide for <color=red>4 minutes</color>";

        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            leveltoload = 1;
            levelNumber = 13;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level14()
    {
        LevelText.text = "collect <color=red>200 coins</color>";

        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            leveltoload = 1;
            leveltoload = 1;
            levelNumber = 14;

            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    public void Level15()
    {

        LevelText.text = "cover the distance of <color=red>600 meters</color>";

        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            leveltoload = 1;
            levelNumber = 15;
            endless = false;
            playButton.SetActive(true);

        }
        else
        {

            playButton.SetActive(false);
        }
    }

    /// <summary>
    /// Loads build index 2; the selection travels in the static fields the last level handler set.
    /// </summary>
    public void FinalPlay()
    {

        Application.LoadLevel(2);



    }

    public void privacy()
    {
        Application.OpenURL("https://privacy.example/privacypolicy/");

    }

    public void Rateus()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.aqua.water.sliding.games");

    }



    public void MoreGames()
    {


        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");

    }

    public void SettingsBack()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        settingspanel.SetActive(false);
    }

    /// <summary>
    /// Removes the banner play showed, then, unless ads are unlocked, shows an AdMob interstitial
    /// and immediately loads the next one, or a StartApp ad and its reload when none is ready.
    /// ShopBack and LevelsBack repeat this pattern.
    /// </summary>
    public void ModeBack()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");

        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {

            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();

            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }




        }
        Modepnel.SetActive(false);
    }

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void quityes()
    {
        Application.Quit();
    }

    public void QuitNo()
    {

        quitpanel.SetActive(false);
    }

    public void ShopBack()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");


        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {

            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();

            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }




        }




        ShopPanel.SetActive(false);
    }

    public void UGback()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        UpgradesPanel.SetActive(false);
    }

    /// <summary>
    /// Unlike the other back handlers, this reopens Modepnel, so the player lands on mode
    /// selection.
    /// </summary>
    public void LevelsBack()
    {



        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {

            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();

            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }




        }


        ScrolLView.SetActive(false);
        Levelspanel.SetActive(false);
        Modepnel.SetActive(true);
    }

    public void Upgrade()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }

        UpgradesPanel.SetActive(true);
    }

    /// <summary>
    /// Does the same as shopButton.
    /// </summary>
    public void ShopButton()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }

        ShopPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the fetched Heyzap interstitial and fetches an incentivized ad, or falls back to
    /// StartApp, before opening the quit prompt.
    /// </summary>
    public void QuitButton()
    {

        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
            Heyzap.HZIncentivizedAd.Fetch();

        }
        else
        {
            StartAppWrapper.showAd();
            StartAppWrapper.loadAd();

        }



        quitpanel.SetActive(true);
    }




}
