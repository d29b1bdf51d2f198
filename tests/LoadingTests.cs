/*
 * Runs the game-loading screen from the menu with its music, then drives it with timed waits and
 * an "ok" tap. It checks the loading bar, the check-connection prompt and the pulsing text, then
 * checks that every screen lays itself out again when the size changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LoadingTests : Play
{
    [Fact]
    public void GameLoadingPlaysTheClipAndHoldsTheBarAt70AskingToCheckTheConnection()
    {
        // Six seconds takes the run past the splash into the menu.
        Program.Command("wait 6");
        var music = Find<Menu_1>().musicPlayer;
        // The count is taken before "start", so the final check counts only ads shown from there
        // on.
        var ads = Ads;
        Program.Command("start");
        var loading = Find<LoadGameScene>();
        Assert.Same(loading.clip, music.clip);
        Assert.Equal("game loading: bar 10, check connection hidden, playing GameMusic", Program.Command("wait 5"));
        // The bar stops at 70 and stays there through the rest of the test.
        Assert.Equal("game loading: bar 70, check connection hidden, playing GameMusic", Program.Command("wait 60"));
        Assert.Equal("game loading: bar 70, check connection shown, playing GameMusic", Program.Command("wait 5"));
        // "ok" hides the prompt within its one frame, and five seconds later it is shown again.
        Assert.Equal("game loading: bar 70, check connection hidden, playing GameMusic", Program.Command("ok"));
        Assert.Equal("game loading: bar 70, check connection shown, playing GameMusic", Program.Command("wait 5"));
        Assert.Equal(ads + 3, Ads);
        // Pulse runs 120 frames, two seconds, while the text's scale goes between about 1 and 1.2.
        var scales = Pulse(loading.loadingText.rectTransform);
        Assert.InRange(scales.Min(), 0.99f, 1f);
        Assert.InRange(scales.Max(), 1.2f, 1.21f);
    }

    [Fact]
    public void EachScreenLaysItselfOutAgainWhenTheScreenSizeChanges()
    {
        var circle = Find<StartLoading>().circleLoad.rectTransform;
        Program.Command("wait 0.1");
        Program.Command("resize 1000 600");
        // The circle is 100 wide for a 1000-wide screen.
        Assert.Equal(100, circle.sizeDelta.x);
        Program.Command("wait 6");
        var menu = Find<Menu_1>();
        Program.Command("options");
        Program.Command("wait 1");
        // The number of "Resized Options" lines printed so far, taken before the resize.
        var resized = Count("Resized Options");
        Assert.Equal("menu: options closed, music volume 0.33", Program.Command("resize 800 480"));
        Assert.Equal(resized + 1, Count("Resized Options"));
        Assert.Equal(new Vector2(200, 80), menu.start.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(133, 0), menu.optionPanel.rectTransform.anchoredPosition);
        Program.Command("start");
        Program.Command("resize 500 300");
        // After the menu scene is unloaded a resize prints no further "Resized Options".
        Assert.Equal(resized + 1, Count("Resized Options"));
        Assert.Equal(400, Find<LoadGameScene>().loadBar.GetComponent<RectTransform>().sizeDelta.x);
    }
}
