/*
 * Checks the home scene: which canvas groups show after each panel call, and how saved stars lock
 * or fill the level buttons. It also checks how banner and ad calls report to the console, and
 * that each outward link opens a URL. Alphas reads five canvas groups in a fixed order, so one
 * array compares the whole screen state. Ad and link calls are checked through console text taken
 * with Capture.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// The order is home, level, multiplayer panel, first canvas, loader; the expected arrays in
    /// the tests follow it.
    /// </summary>
    static float[] Alphas(HomeManager home) =>
        new[] { home.HomeCg, home.LevelCg, home.MultiPanelCg, home.FirstCanvas, home.LoaderCg }.Select(cg => cg.alpha).ToArray();

    [Fact]
    public void HomeShowsTheFirstCanvasThenEachPanelWithTheClickSound()
    {
        Load("Home");
        var home = Find<HomeManager>();
        Assert.Equal(new[] { 0f, 0f, 0f, 1f, 0f }, Alphas(home));
        home.ShowMultiPanel();
        Assert.Equal(new[] { 0f, 0f, 1f, 0f, 0f }, Alphas(home));
        Assert.True(home.BtSoundClic.isPlaying);
        home.BackFromMultiPanel();
        Assert.Equal(new[] { 1f, 0f, 0f, 0f, 0f }, Alphas(home));
        home.ShowLoading();
        Assert.Equal(new[] { 1f, 0f, 0f, 0f, 1f }, Alphas(home));
    }

    [Fact]
    public void ALockedLevelCannotBeClickedAndAnOpenOneShowsItsStarsAndLoadsOnClick()
    {
        // The two stars for level 0 are set before the scene loads, so its button fills 2 of 3
        // stars.
        GlobalsSingelton.Instance.Levels[0] = 2;
        Load("Home");
        Find<HomeManager>().ShowLevel();
        var buttons = Object.FindObjectsOfType<BtLevel>();
        Assert.False(buttons[1].GetComponent<Button>().interactable);
        Assert.Equal(2 / 3f, buttons[0].transform.FindChild("StarsFill").GetComponent<Image>().fillAmount);
        // Clicking an open button shows the loader at once; one frame later the game scene runs
        // with that button's level, 6.
        Assert.True(buttons[6].GetComponent<Button>().interactable);
        buttons[6].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, Find<HomeManager>().LoaderCg.alpha);
        Scenes.Run(0.05f);
        Assert.Equal(6, Find<LevelManager>().CurrentSelectedLevel);
    }

    [Fact]
    public void HomePlacesTheLoadedInterscreenBannerFromItsSizeAndShowsTheAds()
    {
        var log = Capture();
        Load("Home");
        // One more frame is run after loading, before the banner calls.
        Scenes.Run(0.05f);
        Find<HomeManager>().ShowLevel();
        var globals = GlobalsSingelton.Instance;
        globals.ShowInterScreenBannerNow();
        globals.HideInterScreenBanner();
        globals.LoadInterstitial();
        globals.ShowInterstitial();
        globals.ShowAd();
        // A 728x90 leaderboard on 1920x1080: (1920/4 + 728/2, 1080/2 - 90/2).
        Assert.Matches(@"banner \d+ placed at 844, 495", log.ToString());
        Assert.Equal(2, Regex.Matches(log.ToString(), @"banner \d+ shown").Count); // the smart and the interscreen one
        Assert.Matches(@"banner \d+ hidden", log.ToString());
        Assert.Contains("interstitial shown", log.ToString());
        Assert.Contains("video ad shown", log.ToString());
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRateOpensTheStorePageOfThePackage()
    {
        var log = Capture();
        var globals = GlobalsSingelton.Instance;
        globals.MoreGame();
        globals.RateGame();
        globals.GoToFb();
        globals.GoToTwitter();
        globals.GoToGplus();
        globals.GoToYoutube();
        // Each of the six link calls logs one OpenURL line; rate game opens a store page built
        // from a package id.
        Assert.Equal(6, Regex.Matches(log.ToString(), "OpenURL").Count);
        Assert.Contains("OpenURL market://details?id=com.gamesexample.carchase", log.ToString());
    }
}
