/*
 * Each test first spends six seconds on the splash, so it starts at the menu with prefs deleted by
 * Play. The tests drive the menu through host commands and check the printed state, the panel's
 * layout, the saved prefs and the number of ads asked for.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    public MenuTests()
    {
        Program.Command("wait 6");
    }

    [Fact]
    public void MenuCountsStartsAndKeepsTheMusicVolumeForTheNextRun()
    {
        // Prefs are deleted before each run, so this first menu counts one start.
        Assert.Equal(1, PlayerPrefs.GetInt("StartsCount"));
        Assert.Equal("menu: options closed, music volume 0.8", Program.Command("volume 0.8"));
        // A new run empties the world but keeps the prefs file, so the start count and the volume
        // carry over.
        Program.Start();
        Program.Command("wait 6");
        Assert.Equal(2, PlayerPrefs.GetInt("StartsCount"));
        Assert.Equal(0.8f, Find<Menu_1>().musicLevel.value);
        Assert.Equal(0.8f, Find<Menu_1>().musicPlayer.volume);
    }

    [Fact]
    public void OptionsSlideInAndOutWithAdsAndIgnoreAPressWhileMoving()
    {
        var panel = Find<Menu_1>().optionPanel.rectTransform;
        Assert.Equal(0.33f, Find<Menu_1>().musicLevel.value);
        var ads = Ads;
        Program.Command("options");
        // The second press comes while the panel is still sliding and is ignored, so the panel
        // ends open.
        Program.Command("options");
        Assert.Equal("menu: options open, music volume 0.33", Program.Command("wait 1"));
        Assert.True(panel.anchoredPosition.x <= -panel.sizeDelta.x / 2);
        Program.Command("options");
        Program.Command("wait 0.3");
        // The ad for closing comes partway through the slide.
        Assert.Equal(ads + 1, Ads);
        Assert.Equal("menu: options closed, music volume 0.33", Program.Command("wait 1"));
        Assert.Equal(ads + 2, Ads);
        Assert.True(panel.anchoredPosition.x >= panel.sizeDelta.x / 2);
    }

    [Fact]
    public void ATapOnThePanelLeavesItOpenAndATapElsewhereClosesIt()
    {
        Program.Command("options");
        Program.Command("wait 1");
        Program.Command("click panel");
        Assert.Equal("menu: options open, music volume 0.33", Program.Command("wait 1"));
        Program.Command("click");
        Assert.Equal("menu: options closed, music volume 0.33", Program.Command("wait 1"));
    }

    [Fact]
    public void StartAsksForAnAdAndLoadsTheGameLoadingScreen()
    {
        var ads = Ads;
        // "start" runs one frame, enough to load the game-loading screen with its bar at 5.
        Assert.StartsWith("game loading: bar 5,", Program.Command("start"));
        Assert.Equal(ads + 1, Ads);
        Assert.Null(Find<Menu_1>());
    }

    [Fact]
    public void QuitAsksForAnAdAndEndsTheProgram()
    {
        var ads = Ads;
        // Main reads these lines as player input; "quit" stops the loop, so "wait 1" is left
        // unread.
        var input = new StringReader("wait 6\nquit\nwait 1\n");
        Console.SetIn(input);
        Program.Main();
        // Two ads: one as the splash ends and one for quitting.
        Assert.Equal(ads + 2, Ads);
        Assert.Equal("wait 1", input.ReadLine());
    }
}
