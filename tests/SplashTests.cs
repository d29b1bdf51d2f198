/*
 * Runs the splash screen from a fresh world: its pulsing text, the fade, the first ad and the
 * switch to the menu. It also checks the Java calls printed when the ad SDK and Flurry start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
    [Fact]
    public void SplashPulsesFadesOutAsksForAnAdAndOpensTheMenu()
    {
        var splash = Find<StartLoading>();
        // Two seconds of frames; the three waits below bring the run to three, four and five
        // seconds.
        var scales = Pulse(splash.loadingText.rectTransform);
        Assert.InRange(scales.Min(), 0.99f, 1f);
        Assert.InRange(scales.Max(), 1.2f, 1.21f);
        Program.Command("wait 1");
        Assert.Equal(1, splash.backGround.color.a);
        Assert.Equal(0, Ads);
        Program.Command("wait 1");
        // At four seconds the loading circle is partway through its fade.
        Assert.InRange(splash.circleLoad.color.a, 0.2f, 0.8f);
        Program.Command("wait 1");
        Assert.Equal(1, Ads);
        Assert.Null(Find<StartLoading>());
        Assert.NotNull(Find<Menu_1>());
    }

    [Fact]
    public void AdSdkStartsWithTheActivityAndApplicationIdAndShowsAdsWithThem()
    {
        Program.Command("wait 0.1");
        // The stub AndroidJavaObject prints as its name, so the activity shows as the UnityPlayer
        // class name plus ".currentActivity".
        var call = "(com.unity3d.player.UnityPlayer.currentActivity, " + Find<WhiteSDK>().ApplicationID + ")";
        Assert.Contains("Java: ru.qapi.sdk.SdkHelper.init" + call, output.ToString());
        WhiteSDK.ShowAds();
        // The ad call is printed at once, so it is the last line written.
        Assert.EndsWith("Java: ru.qapi.sdk.SdkHelper.showAd" + call + "\n", output.ToString());
    }

    [Fact]
    public void FlurryIsBuiltWithLoggingTheActivityAndTheKey()
    {
        Program.Command("wait 0.1");
        // Each stub call that returns an object names it after the call it came from, hence
        // "withLogEnabled.build".
        Assert.Contains("Java: new com.flurry.android.FlurryAgent$Builder()\nJava: com.flurry.android.FlurryAgent$Builder.withLogEnabled(True)\n"
            + "Java: com.flurry.android.FlurryAgent$Builder.withLogEnabled.build(com.unity3d.player.UnityPlayer.currentActivity, "
            + Find<FlurryManager>().flurryKey + ")", output.ToString());
    }
}
