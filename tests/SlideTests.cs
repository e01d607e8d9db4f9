/*
 * Tests for the slide scene. Each enters it through Play.Slide (level 0 is endless mode) and
 * advances it with waits, held keys ("key D 0.5" steers right for 0.5 s), tilts and pinches. Many
 * tests write static fields of the game classes, such as PlayerController.health or distance,
 * Boost.booster, InstantiationScript.leveltimer and counter, to reach a state quickly. They then
 * read positions, spawned objects found by name, UI values, and static flags such as
 * General.failed and complete. Since the engine's state is static, every test rebuilds it with
 * Play.Slide before asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Xunit;

// Jobs 15 to 33: the slide (scene 1), and the rules they rest on.
public class SlideTests
{
    static Transform Rider => Play.Find("Player").transform;
    /// <summary>
    /// Lists the pieces named "pipe..." in scene order, each with its world z, for example
    /// "pipe1@100 pipe2@200".
    /// </summary>
    static string Pieces => string.Join(" ", UnityEngine.SceneManagement.SceneManager.sceneObjects
        .Where(o => o.name.StartsWith("pipe")).Select(o => o.name + "@" + o.transform.position.z));

    [Fact]
    public void TheSliderRidesRollsAndTheCameraFollowsAndZooms()
    {
        Play.Slide(0);
        var slider = Play.Get<PlayerControllers>("Slider");
        // The slider is expected to move 30 units of z a second. Half a second of D rolls it to 30
        // and moves the rider to x 1, and the roll eases back to about 0 within 2 s. A -0.5 tilt
        // for 0.5 s gives -30.
        var z = slider.transform.position.z;
        Play.Then("wait 1");
        Assert.Equal(z + 30, slider.transform.position.z, 2);
        Play.Then("key D 0.5");
        Assert.Equal(30, slider.myRotation.z);
        Assert.Equal(1, Rider.position.x, 2);
        Play.Then("wait 2");
        Assert.InRange(slider.myRotation.z, -0.01f, 0.01f);
        Play.Then("tilt -0.5", "wait 0.5", "tilt 0");
        Assert.Equal(-30, slider.myRotation.z);
        Assert.InRange(Play.Find("maincamera").transform.position.z, Rider.position.z - 11, Rider.position.z - 9);
        var camera = Play.Get<Camera>("maincamera");
        // A pinch of 300 takes the field of view from 60 to 30. A further 200 ends at 20, and
        // -1000 ends at 60, so the view is expected to stay within 20 to 60.
        Play.Then("pinch 300");
        Assert.Equal(30, camera.fieldOfView, 2);
        Play.Then("pinch 200");
        Assert.Equal(20, camera.fieldOfView);
        Play.Then("pinch -1000");
        Assert.Equal(60, camera.fieldOfView);
    }

    [Fact]
    public void TheRivalRacesSteersAndTheHudShowsThePlace()
    {
        Play.Slide(0);
        var rival = Play.Find("Female_Character").transform;
        Assert.True(Play.Get<Text>("second").enabled);
        // The rival steers against the player: left while the player holds D, then over to the
        // right side 8 s later. Its speed is near 0.5 but not exactly 0.5, and it rides level in z
        // with Female_Cubes. Setting its speed to 0 lets the player pass, which switches the HUD
        // from "second" to "first".
        Play.Then("key D 0.5");
        Assert.True(rival.position.x < -0.5f);
        Play.Then("wait 8");
        Assert.True(rival.position.x > 0.5f);
        Assert.InRange(Female_Character.female_speed, 0.45f, 0.55f);
        Assert.NotEqual(0.5f, Female_Character.female_speed);
        Assert.Equal(Play.Find("Female_Cubes").transform.position.z, rival.position.z, 0);
        Female_Character.female_speed = 0;
        Play.Then("wait 1");
        Assert.True(Play.Get<Text>("first").enabled);
        Assert.False(Play.Get<Text>("second").enabled);
    }

    [Fact]
    public void EachNextTriggerAddsTheNextPieceAndEachPreviousRemovesTheOneBefore()
    {
        Play.Slide(0);
        // With counter at 1, the pieces come in the order 1, 2, 3, 1, each 100 further on in z.
        // Traced: pipe1@100 at 5 s, pipe2@200 added at 6.5 s, pipe1 removed at 7.5 s, pipe3@300
        // added at 9.8 s, then pipe1@400 added and pipe2 removed by 13.1 s.
        Play.Get<InstantiationScript>("Player").counter = 1;
        Play.Then("wait 5");
        Assert.Equal("pipe1@100", Pieces);
        Play.Then("wait 1.5");
        Assert.Equal("pipe1@100 pipe2@200", Pieces);
        Play.Then("wait 1");
        Assert.Equal("pipe2@200", Pieces);
        Play.Then("wait 2.3");
        Assert.Equal("pipe2@200 pipe3@300", Pieces);
        Play.Then("wait 3.3");
        Assert.Equal("pipe3@300 pipe1@400", Pieces);
    }

    [Fact]
    public void TheHudCountsAndTheWarningPanelStartsTheSurroundings()
    {
        Play.Slide(0);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(238 / 255f, Play.Get<General>("General").slide.color.a, 3);
        // Distance grows by 1 a second even though the slider covers 30 units. With a boost and
        // timertoboost at 1, half a second adds 2.5, that is 5 a second.
        var distance = PlayerController.distance;
        Play.Then("wait 1");
        Assert.Equal(distance + 1, PlayerController.distance, 2);
        Boost.booster = true;
        PlayerController.timertoboost = 1;
        Play.Then("wait 0.5");
        Assert.Equal(distance + 3.5f, PlayerController.distance, 2);
        Assert.Equal(PlayerController.distance.ToString("F2"), Play.Get<Text>("Distance").text);
        Assert.True(Play.Find("BoostPanel").activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), Play.Find("Env").transform.position);
        // Env stays at the origin until the warning is dismissed, then follows the rider in z and
        // sits 7.5 below it. The water panel is back 5 s later.
        Play.Then("click WarningPanel.OkButton", "wait 1.1");
        Assert.False(Play.Find("WarningPanel").activeSelf);
        Assert.False(Play.Find("WaterPanel").activeSelf);
        Assert.Equal(Rider.position.z, Play.Find("Env").transform.position.z);
        Assert.Equal(Rider.position.y - 7.5f, Play.Find("Env").transform.position.y, 3);
        Play.Then("wait 5");
        Assert.True(Play.Find("WaterPanel").activeSelf);
        Play.Then("click General.PauseButton", "wait 0.1");
        Assert.True(Play.Find("guicam").activeSelf);
    }

    [Fact]
    public void CoinsComeAheadAndArePickedUpOrRemovedBehind()
    {
        Play.Slide(0, "wait 5");
        // Four coins come 10 apart, the first 55 to 60 ahead of the rider. Within 3 s all four are
        // picked up, each with its own effect. Holding D for 6 s takes the rider off their line,
        // and the coins left behind are all removed without being counted.
        var coins = Play.All("coins");
        Assert.Equal(new[] { 0f, 10, 20, 30 }, coins.Select(c => c.transform.position.z - coins[0].transform.position.z));
        Assert.InRange(coins[0].transform.position.z - Rider.position.z, 55, 60);
        Play.Then("wait 3");
        Assert.Equal(4, PlayerController.coins);
        Assert.Equal("4", Play.Get<Text>("Coins").text);
        Assert.True(Play.Get<AudioSource>("coinsound").isPlaying);
        Assert.Equal(4, Play.All("coineffect").Length);
        Play.Then("key D 6");
        Assert.Empty(Play.All("coins"));
        Assert.Equal(4, PlayerController.coins);
    }

    [Fact]
    public void AMagnetComesOffTheCentreLineAndPullsCoins()
    {
        // At magnet level 0.1 no magnet is out after 15 s. Half a second of D brings one in just
        // left of the centre line, spinning. Within 3 s it is picked up and gives a pull of 15 to
        // 25 s that counts down in seconds of play.
        PlayerPrefs.SetFloat("magamount", 0.1f);
        Play.Slide(0, "wait 15");
        Assert.Empty(Play.All("magnet"));
        Play.Then("key D 0.5");
        var magnet = Play.Find("magnet").transform;
        Assert.InRange(magnet.position.x, -1, -0.01f);
        var spin = magnet.rotation;
        Play.Then("wait 0.1");
        Assert.NotEqual(spin, magnet.rotation);
        Play.Then("wait 3");
        Assert.True(Coin.magnet);
        Assert.InRange(Coin.magnettimer, 15, 25);
        Assert.True(Play.Find("magimg").activeSelf);
        Assert.True(Play.Get<AudioSource>("magsound").isPlaying);
        var left = Coin.magnettimer;
        Play.Then("wait 1.6");
        Assert.Equal(left - 1.6f, Coin.magnettimer, 1);
        var coin = Play.All("coins").First(c => c.transform.position.z > Rider.position.z + 30);
        // A coin moved 5 to the side and 20 ahead is expected to be pulled in and collected within
        // 0.5 s. False(coin) relies on a destroyed object testing false.
        coin.transform.position = Rider.position + new Vector3(5, 0, 20);
        Play.Then("wait 0.5");
        Assert.False(coin);
    }

    [Fact]
    public void AFlashBoostsForTheBoughtDuration()
    {
        PlayerPrefs.SetFloat("boostamount", 0);
        // The boost flash is expected near 29.5 s, on the side that D steers to. While boosted the
        // rider covers 60 units a second, double the usual 30, and the boost with its panel and
        // "bost" effects ends within the next 4.5 s.
        Play.Slide(0, "wait 29.5", "key D 1", "wait 3.5");
        Assert.True(Boost.booster);
        Assert.True(Play.Find("BoostPanel").activeSelf);
        Assert.NotEmpty(Play.All("bost"));
        var z = Rider.position.z;
        Play.Then("wait 1");
        Assert.Equal(z + 60, Rider.position.z, 0);
        Play.Then("wait 4.5");
        Assert.False(Boost.booster);
        Assert.False(Play.Find("BoostPanel").activeSelf);
        Assert.Empty(Play.All("bost"));
    }

    [Fact]
    public void AHealthPickupComesBelow70AndHealsByTheBoughtAmount()
    {
        PlayerPrefs.SetFloat("healthamount", 0);
        Play.Slide(0);
        // Health 50 is below 70, so a pickup spawns: none at 29.9 s, and by 31.4 s it has been
        // taken. At health level 0 it heals 50 to 70, that is 20.
        PlayerController.health = 50;
        Play.Then("wait 29.9");
        Assert.Empty(Play.All("dil"));
        Play.Then("wait 1.5");
        Assert.Equal(70, PlayerController.health);
        Assert.Empty(Play.All("dil"));
        Assert.NotEmpty(Play.All("healingEffect"));
    }

    [Fact]
    public void AHealthPickupSets100At80OrMore()
    {
        Play.Slide(0);
        // Health 60 is below 70, so a pickup spawns. Raising health to 85 before it is reached
        // shows that 80 or more is set straight to 100.
        PlayerController.health = 60;
        Play.Then("wait 30.1");
        PlayerController.health = 85;
        Play.Then("wait 1.5");
        Assert.Equal(100, PlayerController.health);
        Assert.NotEmpty(Play.All("dil"));
    }

    [Fact]
    public void ABarrierTakesHealthWithAHitAnimationAndSound()
    {
        // Steering right for 1.5 s hits a barrier: health goes from 100 to 67, a loss of 33, and
        // the health bar shows 0.67. The hit flag is expected to be cleared again within 1 s,
        // without failing the run.
        Play.Slide(0, "key D 1.5");
        Assert.Equal(67, PlayerController.health);
        Assert.True(Play.Get<Animator>("Player").GetBool("hit"));
        Assert.True(Play.Get<AudioSource>("hitsound").isPlaying);
        Play.Then("wait 1");
        Assert.False(Play.Get<Animator>("Player").GetBool("hit"));
        Assert.Equal(0.67f, Play.Get<Image>("Health").fillAmount, 2);
        Assert.False(General.failed);
    }

    [Fact]
    public void HealthAtOneOrBelowFails()
    {
        Play.Slide(0, "wait 0.1");
        // The failing edge: 1.5 does not fail, 1 does.
        PlayerController.health = 1.5f;
        Play.Then("wait 0.1");
        Assert.False(General.failed);
        PlayerController.health = 1;
        Play.Then("wait 0.1");
        Assert.True(General.failed);
        Assert.True(Play.Find("BeforFAilPanel").activeSelf);
    }

    [Fact]
    public void TouchingAnEnemyFailsTheRun()
    {
        Play.Slide(0, "key A 2");
        Assert.True(General.failed);
        Assert.True(Play.Find("BeforFAilPanel").activeSelf);
    }

    [Fact]
    public void AFailCountsDownThenShowsTheFailScreen()
    {
        // The countdown starts at "3". The fail panel is not up at 2.5 s but is up at 3 s, with
        // time stopped and an interstitial printed. Skip jumps straight to the fail panel.
        Play.Slide(0, "key A 2");
        Assert.Equal("3", Play.Get<Text>("beforefail").text);
        var output = Play.Then("wait 2.5");
        Assert.False(Play.Find("FailedPanel").activeSelf);
        output += Play.Then("wait 0.5");
        Assert.True(Play.Find("FailedPanel").activeSelf);
        Assert.False(Play.Find("BeforFAilPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("AdMob: interstitial", output);
        Play.Slide(0, "key A 2", "click General.Skip", "wait 0.1");
        Assert.True(Play.Find("FailedPanel").activeSelf);
        Assert.False(Play.Find("BeforFAilPanel").activeSelf);
    }

    [Fact]
    public void MeetingTheTimedGoalEndsLevel1InThePoolAndUnlocksLevel2()
    {
        // Level 1's goal is a time, met near 30 s. By 33.4 s the pool is spawned and the rival
        // hidden, but the level is not complete. By 36.4 s it is complete, in slow motion at 0.3,
        // with splashes. By 39.9 s the complete panel is up, time is stopped, Level2 is unlocked
        // and the level timer no longer moves.
        PlayerPrefs.SetInt("Level2", 0);
        Play.Slide(1, "wait 29.9");
        Assert.False(InstantiationScript.instantiatepool);
        Play.Then("wait 3.5");
        Assert.NotEmpty(Play.All("pool"));
        Assert.False(Play.Find("Female_Character").activeSelf);
        Assert.False(General.complete);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        var output = Play.Then("wait 3");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(General.complete);
        Assert.NotEmpty(Play.All("surfaceSplash"));
        Assert.NotEmpty(Play.All("watersplash"));
        output += Play.Then("wait 3.5");
        Assert.True(Play.Find("CompletePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("AdMob: interstitial", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        var time = InstantiationScript.leveltimer;
        Play.Then("wait 1");
        Assert.Equal(time, InstantiationScript.leveltimer);
    }

    [Fact]
    public void EachLevelEndsOnItsOwnGoal()
    {
        // Each row gives the level, the coins, distance and timer written after 0.1 s, and whether
        // the pool should spawn. Level 2 ends on 20 coins, not on distance or time. Level 3 ends
        // on 100 distance, not on coins or time. Level 5 does not end on 1000 s of time, and level
        // 7 ends on 150 s.
        foreach (var (level, coins, distance, time, ends) in new[] {
            (2, 20, 0f, 0f, true), (2, 0, 1000f, 1000f, false), (3, 0, 100f, 0f, true), (3, 1000, 0f, 1000f, false),
            (5, 0, 0f, 1000f, false), (7, 0, 0f, 150f, true) })
        {
            Play.Slide(level, "wait 0.1");
            PlayerController.coins = coins;
            PlayerController.distance = distance;
            InstantiationScript.leveltimer = time;
            Play.Then("wait 0.1");
            Assert.Equal(ends, InstantiationScript.instantiatepool);
        }
    }

    [Fact]
    public void EndlessModeSpawnsNoPool()
    {
        Play.Slide(0);
        // Even with the pool flag forced on, endless mode spawns no pool and keeps only its one
        // normal piece at z 100.
        InstantiationScript.instantiatepool = true;
        Play.Then("wait 4");
        Assert.Empty(Play.All("pool"));
        Assert.Matches("^pipe[12]@100$", Pieces);
    }

    [Fact]
    public void PauseShowsAnAdAndFreezesAndResumeGivesBackTheSpeed()
    {
        Play.Slide(0);
        var slider = Play.Find("Slider").transform;
        // Three pauses in a row each show the next ad in the order Heyzap, Unity Ads, StartApp.
        // While paused the slider holds still for a second, and each resume prints a bottom banner
        // and restores speed 0.5 and time scale 1.
        foreach (var ad in new[] { "Heyzap: interstitial", "Unity Ads: video", "StartApp: interstitial" })
        {
            Assert.Contains(ad, Play.Then("click General.PauseButton"));
            Assert.Equal(0, Time.timeScale);
            Assert.True(Play.Find("Pausepanel").activeSelf);
            var z = slider.position.z;
            Play.Then("wait 1");
            Assert.Equal(z, slider.position.z);
            Assert.Contains("AdMob: banner defaultBanner at BOTTOM_CENTER", Play.Then("click General.ResumeButtom"));
            Assert.Equal(0.5f, PlayerControllers.speed);
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void RestartNextAndMainMenuAddTheCoinsAndLoadTheirScene()
    {
        foreach (var (button, scene) in new[] { ("RestartButton", 1), ("NextButton", 0), ("MainMenuButton", 0) })
        {
            Play.Slide(0);
            // Each button adds the run's 5 coins to the 10 saved, giving 15. Restart then reloads
            // scene 1, while Next and MainMenu go to scene 0, past the loading screen.
            PlayerPrefs.SetInt("totalcoins", 10);
            PlayerController.coins = 5;
            Play.Then("click General." + button, "wait 5.2");
            Assert.Equal(15, PlayerPrefs.GetInt("totalcoins"));
            Assert.Equal(scene, Application.loadedLevel);
        }
    }

    [Fact]
    public void EscapeAsksToQuitAndStopsTheSlider()
    {
        // Escape opens the quit panel and stops the slider. Answering no closes it and leaves the
        // pause panel showing.
        Play.Slide(0, "key Escape");
        Assert.True(Play.Find("QuitPanel").activeSelf);
        Assert.Equal(0, PlayerControllers.speed);
        Play.Then("click General.QuitMenuNo");
        Assert.False(Play.Find("QuitPanel").activeSelf);
        Assert.True(Play.Find("Pausepanel").activeSelf);
        Play.Then("click General.QuitMenuYes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void AShieldTurnsTheObstaclesOffForThreeSeconds()
    {
        Play.Slide(0);
        var spawner = Play.Get<InstantiationScript>("Player");
        // A counter of 2 is expected to bring a shield on the left, which A takes within 1 s.
        // Child 11 of the third piece is its barrier, whose collider the shield turns off.
        spawner.counter = 2;
        Play.Then("wait 5.8", "key A 1");
        Assert.True(Shield.active);
        var barrier = Play.All("pipe3")[0].transform.GetChild(11).GetComponent<BoxCollider>();
        Assert.False(barrier.enabled);
        // A boost brings a new piece with its own shield within the three seconds.
        spawner.counter = 2;
        Boost.booster = true;
        PlayerController.timertoboost = 1;
        // The new piece is expected to arrive with its barrier already off and one shield object.
        // Its barrier comes back on 2.6 s after the boost started, when the shield's three seconds
        // from the first pickup are over.
        Play.Then("wait 2.2");
        Assert.Single(Play.All("shield"));
        Assert.True(Shield.active);
        barrier = Play.All("pipe2")[0].transform.GetChild(11).GetComponent<BoxCollider>();
        Assert.False(barrier.enabled);
        Play.Then("wait 0.4");
        Assert.True(barrier.enabled);
        Assert.False(Shield.active);
    }

    [Fact]
    public void TheCurvedWorldBendsByARandomModeEveryFiveSeconds()
    {
        Play.Slide(0, "wait 1");
        // After 1 s the X bend sits between -1.05 and -1. The timer reads 4.8 to 5 at 5.1 s, and
        // forcing counter to 7 picks a mode with both bends above -0.5 by the next change.
        var bend = Play.Get<CurvedWorld_Controller>("CurvedWorld_Controller");
        Assert.InRange(bend._V_CW_Bend_X, -1.05f, -1);
        var curve = Play.Get<Curve_Manager>("CurvedWorld_Controller");
        Play.Then("wait 4.1");
        Assert.InRange(curve.timer, 4.8f, 5);
        curve.counter = 7;
        Play.Then("wait 1");
        Assert.True(bend._V_CW_Bend_X > -0.5f && bend._V_CW_Bend_Y > -0.5f);
    }

    [Fact]
    public void ASplashAppearsAtTheSplashPointEveryTenSeconds()
    {
        // The first splash appears between 4.5 s and 5.5 s at the splash point's height, held by
        // the camera for removal. It is still there at 9.5 s and gone at 10.5 s, and a new one is
        // up at 15.5 s.
        Play.Slide(0, "wait 4.5");
        Assert.Empty(Play.All("Splash"));
        Play.Then("wait 1");
        var splash = Play.Find("Splash");
        Assert.Same(splash, Play.Get<CameraEffect>("maincamera").splashtodestroy);
        Assert.Equal(Play.Find("splashpoint").transform.position.y, splash.transform.position.y, 0);
        Play.Then("wait 4");
        Assert.NotEmpty(Play.All("Splash"));
        Play.Then("wait 1");
        Assert.Empty(Play.All("Splash"));
        Play.Then("wait 5");
        Assert.NotEmpty(Play.All("Splash"));
    }

    [Fact]
    public void TheMoversMoveAndTheTubeStaysBehindAtTheDive()
    {
        // After 1 s on level 3 the water, the wheel and pointMover have all moved. The tube rides
        // with the rider, and "Left" sits 1 to its left. Distance 100 is level 3's goal, and 5 s
        // later the tube is left more than 1 behind and the ragdoll stays hidden.
        Play.Slide(3, "wait 1");
        Assert.True(Play.Get<Renderer>("Water").material.mainTextureOffset.y > 4);
        Assert.True(Play.Find("wheel").transform.eulerAngles.z > 59);
        Assert.True(Play.Find("pointMover").transform.position.z > 18);
        Assert.Equal(Rider.position, Play.Find("tube").transform.position);
        Assert.Equal(Rider.position.x - 1, Play.Find("Left").transform.position.x, 2);
        PlayerController.distance = 100;
        Play.Then("wait 5");
        Assert.True(Play.Find("tube").transform.position.z < Rider.position.z - 1);
        Assert.False(Play.Find("Ragdoll").activeSelf);
    }
}
