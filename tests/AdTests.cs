/*
 * Checks how SDKManager and LifeShowAD talk to Android by searching the text the run prints.
 * Game.Start resets prefs, statics and the ANDROID_CHANNEL variable and returns the writer that
 * captures console output. Game.Run then feeds command lines such as wait, click and message, and
 * Game.Count tallies how often a call appears.
 */
using UnityEngine;
using Xunit;

public class AdTests
{
    [Fact]
    public void OppoChannelSetsUpThreeSlotsAndShowsEachAdType()
    {
        var output = Game.Start("oppo");
        Game.Run("wait 0.02");
        for (int slot = 1; slot <= 3; slot++)
        {
            // For slot 2 the expected line is UInitMultipleNativeInterstitialAd(activity, [ad2-1,
            // ad2-2, ad2-3, ad2-4], appkey2, 2, 2): four ad ids and an app key for the slot, the
            // slot number, then a fixed 2.
            Assert.Contains($"[Android] UInitMultipleNativeInterstitialAd(activity, [ad{slot}-1, ad{slot}-2, ad{slot}-3, ad{slot}-4], appkey{slot}, {slot}, 2)", output.ToString());
        }
        Game.Run("wait 3.1");
        Assert.Contains("[Android] UShowMultipleNativeInterstitialAd(1)", output.ToString());

        var sdk = SDKManager.GetInstance();
        // GetInstance must hand back the SDKManager already in the scene, not another one.
        Assert.Same(Object.FindObjectOfType<SDKManager>(), sdk);
        // Type 3 with index 7 is expected to come out as a reward request, and type 5, given
        // without an index, as the unknown-type log line.
        sdk.AdShowRequest_Unity(3, 7);
        sdk.AdShowRequest_Unity(5);
        Assert.Contains("[Android] UShowReward(7)", output.ToString());
        Assert.Contains("=========>>>>>>AdTypeUnknown5", output.ToString());
        var scene = Object.FindObjectOfType<SDKManager>();
        scene.StartCoroutine(scene.ShowBanner());
        // The banner must not be shown 1.4 s after the coroutine starts but must be by 1.6 s,
        // which pins its delay between the two.
        Game.Run("wait 1.4");
        Assert.DoesNotContain("UShowBanner", output.ToString());
        Game.Run("wait 0.2");
        Assert.Contains("[Android] UShowBanner()", output.ToString());
    }

    [Fact]
    public void OtherChannelsShowNothingAndANonAdTypeOrPlatformHidesTheAndroidSide()
    {
        // With a channel other than oppo, only the channel query may reach Android, even after the
        // play button.
        var output = Game.Start("other");
        Game.Run("wait 3.1", "click GUIManager Buttons play");
        Assert.Contains("[Android] UChannel()", output.ToString());
        Assert.DoesNotContain("UInit", output.ToString());
        Assert.DoesNotContain("UShow", output.ToString());

        output = Game.Start("oppo");
        // With a second SDKManager added on an object named Normal, the oppo run is expected to
        // print no Android line at all.
        new GameObject("Normal").AddComponent<SDKManager>();
        Game.Run("wait 3.1", "click GUIManager Buttons play");
        Assert.DoesNotContain("[Android]", output.ToString());

        // Off Android the channel reads as an empty string and no Android call is printed, even
        // with the oppo channel set.
        output = Game.Start("oppo", RuntimePlatform.LinuxPlayer);
        Game.Run("wait 3.1", "click GUIManager Buttons play");
        Assert.Equal("", Object.FindObjectOfType<SDKManager>().GetChanel());
        Assert.DoesNotContain("[Android]", output.ToString());
    }

    [Fact]
    public void LifeShowADAsksAtItsLifecyclePoint()
    {
        var output = Game.Start("oppo");
        Game.Run("wait 3.1");
        var ad = new GameObject("Ad").AddComponent<LifeShowAD>();
        // Adding LifeShowAD with its defaults is expected to request native index 0 once, at once.
        Assert.Equal(1, Game.Count(output, "UShowMultipleNativeInterstitialAd(0)"));

        ad.m_type = LifeType.UPDATE;
        ad.m_ADTime = 1;
        ad.m_ADIndex = 5;
        // In UPDATE mode with a 1 s interval, 1.5 s of waiting is expected to give two requests
        // for index 5.
        Game.Run("wait 1.5");
        Assert.Equal(2, Game.Count(output, "UShowMultipleNativeInterstitialAd(5)"));
        ad.m_type = LifeType.ONDISABLE;
        ad.m_ADIndex = 6;
        // SetActive(false) runs OnDisable on the script, and in ONDISABLE mode this must request
        // index 6 once.
        ad.gameObject.SetActive(false);
        Assert.Equal(1, Game.Count(output, "UShowMultipleNativeInterstitialAd(6)"));
    }

    [Fact]
    public void AndroidAnswersComeBackAndItsMessagesAreReceivedByName()
    {
        var output = Game.Start("oppo");
        Game.Run("wait 0.02");
        var sdk = Object.FindObjectOfType<SDKManager>();

        Assert.Equal("oppo", SDKManager.type);
        Assert.Equal("oppo", sdk.GetChanel());
        // Each hide query must reach Android and answer false here.
        Assert.False(sdk.InterstitialAdHide(2));
        Assert.False(sdk.isNativeInterstitialAdHide(2));
        Assert.False(sdk.isRewardHide(1));
        Assert.Contains("[Android] isInterstitialAdHide(2)", output.ToString());
        Assert.Contains("[Android] isNativeInterstitialAdHide(2)", output.ToString());
        Assert.Contains("[Android] isRewardHide(1)", output.ToString());

        // The malformed payloads 2_1_1 and broken must still be logged, and no exception may reach
        // the output.
        Game.Run("message SDKManager onAdClick 3", "message SDKManager onShowMsg 12", "message SDKManager onShowMsg 2_1", "message SDKManager onShowMsg 2_1_1", "message SDKManager onShowMsg broken");
        Assert.Contains("onAdClick===3", output.ToString());
        Assert.Contains("onShowMsg===12", output.ToString());
        Assert.Contains("onShowMsg===2_1_1", output.ToString());
        Assert.Contains("onShowMsg===broken", output.ToString());
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void QuitGoesToTheAndroidSideOrQuitsAtOnceByType()
    {
        // With no channel, the quit and yes buttons must end the run and pass the quit to Android.
        var output = Game.Start();
        Game.Run("wait 3.1", "click GUIManager Buttons quit", "click GUIManager Buttons yes");
        Assert.True(EngineHost.Quit);
        Assert.Contains("[Android] UQuitGame(activity)", output.ToString());

        output = Game.Start();
        Game.Run("wait 3.1");
        // Switching to NORMAL makes Escape quit through Application.Quit alone.
        Object.FindObjectOfType<SDKManager>().m_SDKType = SDKType.NORMAL;
        Game.Run("key Escape down", "wait 0.02");
        Assert.True(EngineHost.Quit);
        Assert.Contains("Application.Quit", output.ToString());
        Assert.DoesNotContain("UQuitGame", output.ToString());
    }
}
