/*
 * Tests for the main menu, its shops and the loading screen, driven by command strings such as
 * "click Class.Method", "wait", "key", "slide". Play.Menu starts the host fresh with ADSUNLOCK at
 * 0, so prefs set before it carry into the run, while prefs set after it apply from the next
 * command on. Play.Then goes on in whatever scene is loaded. The tests check the text the game
 * printed (ad network lines, opened addresses), which panels are active, the UI values,
 * PlayerPrefs, and the static fields of MainMenu, Application and Host.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 14: the main menu, its shops and the loading screen.
public class MenuTests
{
    /// <summary>
    /// The level list is reached only through the mode panel, so every use of this command follows
    /// "click MainMenu.play".
    /// </summary>
    const string Levels = "click MainMenu.LevelsMode";

    [Fact]
    public void OpeningStartsTheAdNetworksAndTheMenu()
    {
        // Between 0.9 s and 1.1 s cahracter2 is expected to switch on, and the background texture
        // offset is expected to grow, so the menu background scrolls.
        var output = Play.Menu("wait 0.9");
        foreach (var network in new[] { "AdMob", "Unity Ads", "Heyzap", "StartApp", "AppLovin", "Vungle" })
            Assert.Contains(network + ": started", output);
        Assert.Contains("StartApp: splash", output);
        Assert.Equal(1, Play.Get<Slider>("Volume").value);
        Assert.False(Play.Find("cahracter2").activeSelf);
        var offset = Play.Get<Renderer>("Background").material.mainTextureOffset.x;
        Play.Then("wait 0.2");
        Assert.True(Play.Find("cahracter2").activeSelf);
        Assert.True(Play.Get<Renderer>("Background").material.mainTextureOffset.x > offset);
    }

    [Fact]
    public void PlayOpensTheModePanelAndModeBackShowsAnInterstitial()
    {
        Assert.Contains("AdMob: banner defaultBanner at TOP_LEFT", Play.Menu("click MainMenu.play"));
        Assert.True(Play.Find("Modepnel").activeSelf);
        Assert.Contains("AdMob: interstitial", Play.Then("click MainMenu.ModeBack"));
        Assert.False(Play.Find("Modepnel").activeSelf);
        // After the AdMob interstitial is shown directly, the next back press from the mode panel
        // is expected to print a StartApp interstitial instead.
        admob.Admob.Instance().showInterstitial();
        Assert.Contains("StartApp: interstitial", Play.Then("click MainMenu.play", "click MainMenu.ModeBack"));
    }

    [Fact]
    public void NoAdShowsWhenAdsAreUnlocked()
    {
        Play.Menu();
        // Set after Menu, which resets the flag to 0, so it takes effect from the next click. The
        // empty string shows that none of the clicks prints anything at all.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        var output = Play.Then("click MainMenu.play", "click MainMenu.ModeBack", "click MainMenu.shopButton", "click MainMenu.ShopBack", "click MainMenu.play", Levels, "click MainMenu.LevelsBack");
        Assert.Equal("", output);
    }

    [Fact]
    public void LevelsModeOpensTheListAndLevelsBackGoesToTheModePanel()
    {
        Play.Menu("click MainMenu.play", Levels);
        Assert.True(Play.Find("ScrolLView").activeInHierarchy);
        Assert.Contains("AdMob: interstitial", Play.Then("click MainMenu.LevelsBack"));
        Assert.False(Play.Find("Levelspanel").activeSelf);
        Assert.True(Play.Find("Modepnel").activeSelf);
    }

    [Fact]
    public void ALockedLevelShowsItsGoalAndNoPlayButton()
    {
        // Level2 is unlocked and Level3 locked. Clicking the locked level shows its goal but hides
        // the play button and keeps levelNumber at 2 from the earlier click. Level15 is clicked
        // without any pref to show a second goal text.
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level3", 0);
        Play.Menu("click MainMenu.play", Levels, "click MainMenu.Level2");
        Assert.Equal(2, MainMenu.levelNumber);
        Assert.True(Play.Find("playButton").activeSelf);
        Play.Then("click MainMenu.Level3");
        Assert.Equal("cover a distance of more than <color=red>100 meters</color>", Play.Get<Text>("LevelText").text);
        Assert.False(Play.Find("playButton").activeSelf);
        Assert.Equal(2, MainMenu.levelNumber);
        Play.Then("click MainMenu.Level15");
        Assert.Equal("cover the distance of <color=red>600 meters</color>", Play.Get<Text>("LevelText").text);
    }

    [Fact]
    public void FinalPlayAndEndlessModeGoThroughLoadingToTheSlide()
    {
        // FinalPlay goes to scene 2, the loading screen, within 0.1 s, and about 5 s later to
        // scene 1, the slide. The endless run waits 5.1 s in one go, and its second Play.Menu
        // restarts the host from the menu.
        Play.Menu("click MainMenu.play", Levels, "click MainMenu.Level1", "click MainMenu.FinalPlay", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Play.Then("wait 5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, MainMenu.levelNumber);
        Assert.False(MainMenu.endless);
        Play.Menu("click MainMenu.play", "click MainMenu.EndlessMode", "wait 5.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(MainMenu.endless);
    }

    [Fact]
    public void ALockHidesWhenItsLevelIsUnlockedWhileTheMenuIsOpen()
    {
        // The lock icon follows the pref while the list is open, within 0.1 s of the change.
        PlayerPrefs.SetInt("Level5", 0);
        Play.Menu("click MainMenu.play", Levels, "wait 0.1");
        Assert.True(Play.Find("lock5").activeSelf);
        PlayerPrefs.SetInt("Level5", 1);
        Play.Then("wait 0.1");
        Assert.False(Play.Find("lock5").activeSelf);
    }

    [Fact]
    public void TheVolumeSliderDrivesTheVolume()
    {
        Play.Menu("slide Volume 0.25", "wait 0.1");
        Assert.Equal(0.25f, AudioListener.volume);
        // 5 is clamped to 1 by the Slider, so the volume tops out at 1.
        Play.Then("slide Volume 5", "wait 0.1");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void SettingsShopAndUpgradePanelsOpenAndClose()
    {
        Play.Menu();
        // Each row holds the open button, the back button, the panel, and whether an AdMob banner
        // is printed. shopButton and ShopButton both open ShopPanel, and the settings panel shows
        // no banner.
        foreach (var (open, close, panel, banner) in new[] {
            ("settingsbutton", "SettingsBack", "settingspanel", false), ("shopButton", "ShopBack", "ShopPanel", true),
            ("ShopButton", "ShopBack", "ShopPanel", true), ("Upgrade", "UGback", "UpgradesPanel", true) })
        {
            Assert.Equal(banner, Play.Then("click MainMenu." + open).Contains("AdMob: banner defaultBanner"));
            Assert.True(Play.Find(panel).activeSelf);
            Play.Then("click MainMenu." + close);
            Assert.False(Play.Find(panel).activeSelf);
        }
    }

    [Fact]
    public void EscapeOrQuitButtonAsksAndQuitYesQuits()
    {
        Play.Menu("key Escape");
        Assert.True(Play.Find("quitpanel").activeSelf);
        Play.Then("click MainMenu.QuitNo");
        Assert.False(Play.Find("quitpanel").activeSelf);
        Play.Then("click MainMenu.QuitButton");
        Assert.True(Play.Find("quitpanel").activeSelf);
        Play.Then("click MainMenu.quityes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void PrivacyRateUsAndMoreGamesOpenTheirAddresses()
    {
        var output = Play.Menu("click MainMenu.privacy", "click MainMenu.Rateus", "click MainMenu.MoreGames");
        Assert.Contains("Open URL: https://privacy.example/privacypolicy/", output);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.aqua.water.sliding.games", output);
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en", output);
    }

    [Fact]
    public void APurchaseTakesThePriceAndRaisesTheLevel()
    {
        // Worked case: 200 coins at magnet level 0 show a price of 50. The first buy costs 50 and
        // the second 100, leaving 50 coins, a price of 150, a timer fill of 0.2 (two steps of 0.1)
        // and a saved magnet time of 30.
        PlayerPrefs.SetInt("totalcoins", 200);
        PlayerPrefs.SetFloat("magamount", 0);
        Play.Menu("click MainMenu.Upgrade", "wait 0.1");
        Assert.Equal("200", Play.Get<Text>("totalcoins").text);
        Assert.Equal("50", Play.Get<Text>("magbutn").text);
        Play.Then("click Shop.BuyMagnet", "click Shop.BuyMagnet", "wait 0.1");
        Assert.Equal("50", Play.Get<Text>("totalcoins").text);
        Assert.Equal(0.2f, Play.Get<Image>("magnettimer").fillAmount);
        Assert.Equal("150", Play.Get<Text>("magbutn").text);
        Assert.Equal(30, PlayerPrefs.GetFloat("magnettimer"));
    }

    [Fact]
    public void TooFewCoinsOpenTheCoinShopAndAFullLevelBuysNothing()
    {
        // With 60 coins the boost, at level 0.1, costs more than the player has, so the coin shop
        // opens and nothing changes. Health at level 1 is full, so buying it neither opens the
        // shop nor spends coins.
        PlayerPrefs.SetInt("totalcoins", 60);
        PlayerPrefs.SetFloat("boostamount", 0.1f);
        PlayerPrefs.SetFloat("healthamount", 1);
        Play.Menu("click MainMenu.Upgrade", "wait 0.1", "click Shop.BuyBoost", "wait 0.1");
        Assert.True(Play.Find("ShopPanel").activeSelf);
        Assert.Equal(60, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("boostamount"));
        Assert.Equal(10, PlayerPrefs.GetFloat("boosttimer"));
        Play.Then("click Shop.shopBack", "click Shop.buyhealth", "wait 0.1");
        Assert.False(Play.Find("ShopPanel").activeSelf);
        Assert.Equal(60, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(70, PlayerPrefs.GetFloat("healthtimer"));
    }

    [Fact]
    public void ShareSendsThePlainTextRequest()
    {
        Assert.Contains("Android: startActivity android.content.Intent setAction(android.content.Intent.ACTION_SEND), setType(text/plain), "
            + "putExtra(android.content.Intent.EXTRA_SUBJECT, Share Water Slide In Park Adventure), putExtra(android.content.Intent.EXTRA_TEXT, Share)",
            Play.Menu("click Share.shareText"));
    }

    [Fact]
    public void ComingBackThroughNextOpensTheLevelList()
    {
        // A level finished and left through NextButton is expected to return to scene 0 with the
        // level list already open.
        Play.Menu("click MainMenu.play", Levels, "click MainMenu.Level1", "click MainMenu.FinalPlay", "wait 5.1", "click General.NextButton", "wait 5.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Play.Find("ScrolLView").activeInHierarchy);
    }

    [Fact]
    public void LoadingFillsTheBarShowsAdsAndLoadsTheChosenScene()
    {
        // The loading screen counts 0 to 100 over about 5 s. At 2.5 s it shows about 50 with the
        // bar near 0.5, which is 20 a second. At 4.95 s it shows 99 or 100, and by 5.05 s scene 1
        // is loaded.
        var output = Play.Menu("click MainMenu.EndlessMode");
        Assert.NotEmpty(Play.Get<Text>("loadingtext").text);
        output += Play.Then("wait 2.5");
        Assert.Contains("AdMob: interstitial", output);
        Assert.Contains("AdMob: native banner loading at TOP_CENTER", output);
        Assert.Equal(2, Application.loadedLevel);
        Assert.InRange(int.Parse(Play.Get<Text>("loadingtext").text), 49, 51);
        Assert.InRange(Play.Get<Image>("loadingimage").fillAmount, 0.49f, 0.51f);
        Play.Then("wait 2.45");
        Assert.InRange(int.Parse(Play.Get<Text>("loadingtext").text), 99, 100);
        Play.Then("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }
}
