/*
 * Shows a timed loading screen. Start clears the menu's banners and restores normal time. Unless
 * ads are unlocked, it then shows an interstitial, or a StartApp ad when none is ready, plus a
 * native banner tagged "loading". Update fills the bar, counts the label up, and after five
 * seconds loads the scene index held in MainMenu.leveltoload.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public Image loadingimage;
    public float timer;
    public Text loadingtext;
    float counter = 1f;


	// Use this for initialization
	void Start () {

        admob.Admob.Instance().removeBanner("defaultBanner");
        admob.Admob.Instance().removeNativeBanner("gameplay");
        admob.Admob.Instance().removeNativeBanner("panel");

        counter = 1f;
        // A slowed-down previous scene would otherwise stretch this countdown.
        Time.timeScale = 1;
        timer = 5f;
        loadingimage.fillAmount = 0;

        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(450, 260), admob.AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "loading");


            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(450, 260), admob.AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "loading");

            }
        }

        
    }
	
	// Update is called once per frame
	void Update ()
    {

        loadingtext.text = counter.ToString("F0");


        if (timer > 0)
        {
            timer -= Time.deltaTime;

            loadingimage.fillAmount += Time.deltaTime / 5;

        }

        if (timer <= 0)
        {
            Application.LoadLevel(MainMenu.leveltoload);
        }

        // Rises 20 per second from 1, so the label reads 51 at 2.5 s and 100 just before the load
        // at 5 s, while the bar fills 1/5 per second over the same span.
        counter = Mathf.MoveTowards(counter, 100f, Time.deltaTime * 20f);


    }
}
