/*
 * Tests in-app purchases and ads. Purchases go through OpenIAB, where only a SKU marked with Pay
 * succeeds; a granted SKU sets flags on the manager and in PlayerPrefs and is restored on reload.
 * The ad test steps many seconds of frames and checks the ads Appodeal records as shown for idle
 * time, demo mode, the reward button and the no-ads flag.
 */
using System;
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Captures everything written to the console while the action runs; the original writer is put
    /// back in finally, even if the action throws.
    /// </summary>
    static string Printed(Action action)
    {
        TextWriter saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(saved); }
        return output.ToString();
    }

    [Fact]
    public void OnlyAPaidPurchaseIsGrantedSavedAndRestored()
    {
        IManager manager = Game.Start();
        // No Pay was made, so the purchase fails and logs this.
        string log = Printed(() => Game.Click("Purchase tap_100"));
        Assert.Contains("Purchase failed", log);
        Assert.False(manager.sku_tap_100 || manager.sku_no_ads);
        Assert.False(PlayerPrefs.HasKey("sku_tap_100"));
        Assert.True(Game.Find<AudioManager>("GameController")._audio.isPlaying);

        OpenIAB.Pay("tap_100");
        Game.Click("Purchase tap_100");
        // tap_100 also grants no_ads.
        Assert.True(manager.sku_tap_100 && manager.sku_no_ads);
        Assert.Equal(1, PlayerPrefs.GetInt("sku_tap_100"));
        Assert.Contains("event Purchase Category / tap_100 / Default Description / 0", Game.Analytics.hits);

        // PlayerPrefs are wiped, yet the reload still has tap_100, so it is restored from the
        // store and not from prefs; tap_500, never paid, stays off.
        PlayerPrefs.DeleteAll();
        Host.LoadScene("GameMale");
        Host.Frame(Game.Dt);
        Assert.True(Game.Manager.sku_tap_100 && Game.Manager.sku_no_ads);
        Assert.False(Game.Manager.sku_tap_500);

        manager = Game.Start("GameMale", ("sku_tap_100", 1), ("sku_tap_500", 1));
        Assert.True(manager.sku_tap_100 && manager.sku_tap_500 && manager.sku_no_ads);
    }

    [Fact]
    public void AdsShowABannerInterstitialsWhenIdleAndAPaidRewardedVideo()
    {
        // With sku_no_ads saved, not even the banner is shown.
        Game.Start("GameFemale", ("sku_no_ads", 1));
        Assert.Empty(Appodeal.shown);
        IManager manager = Game.Start("GameFemale");
        Assert.Equal(new[] { Appodeal.BANNER_TOP }, Appodeal.shown);
        // Holding the button for 16 s, then 16 s of demo mode, must not bring an interstitial.
        Host.mouseButtons[0] = true;
        Game.Frames(16f);
        Host.mouseButtons[0] = false;
        manager.demoMode = true;
        Game.Frames(16f);
        manager.demoMode = false;
        Assert.Equal(new[] { Appodeal.BANNER_TOP }, Appodeal.shown);
        // After 15.1 s of idle play with neither of those, the interstitial is shown.
        Game.Frames(15.1f);
        Assert.Equal(new[] { Appodeal.BANNER_TOP, Appodeal.INTERSTITIAL }, Appodeal.shown);
        Assert.Contains("event Event / Show ads 20 sec / Default Description / 0", Game.Analytics.hits);

        Game.Click("RewardButton");
        // The reward adds 5000, so the score goes from 0 to 5000.
        Assert.Equal(5000, manager.score);
        Assert.Equal(Appodeal.REWARDED_VIDEO, Appodeal.shown.Last());

        manager.sku_no_ads = true;
        Game.Frames(16f);
        // With no_ads set, nothing new is shown: banner, interstitial and rewarded video make
        // three.
        Assert.Equal(3, Appodeal.shown.Count);
    }
}
