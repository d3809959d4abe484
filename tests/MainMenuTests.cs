/*
 * Checks the main menu: the interstitial on entry, Play loading Mode Select, the control choice
 * reaching the bike, the exit confirmation and the store links, including More Games after a
 * finished race.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Steps;

public class MainMenuTests
{
    [Fact]
    public void EnteringShowsAnInterstitialAndOnPlayLoadsModeSelect()
    {
        Start();
        Assert.Contains("Interstitial shown", Said());
        Play("Play");
        Assert.Equal("Mode Select", Scene());
    }

    [Fact]
    public void ControlChoiceIsSetAsAPairAndTakenByTheBike()
    {
        Start();
        Play("Settings");
        Assert.True(Shown("Settings Panel"));
        Play("Close");
        Assert.False(Shown("Settings Panel"));
        Play("Settings", "Tilt");
        Assert.False(Shown("Settings Panel"));
        // Tilt and Arrows each set one flag and clear the other. The bike then takes
        // ControlMode.simple for tilt and touch for arrows.
        Assert.True(MainMenuHandler.isTilt && !MainMenuHandler.isArrow);
        Play(FreeRun);
        Assert.Equal(ControlMode.simple, InGameModeSelecter.playerTemp.GetComponent<BikeControl>().controlMode);
        Play("Pause", "Main Menu", "Settings", "Arrows");
        Assert.True(MainMenuHandler.isArrow && !MainMenuHandler.isTilt);
        Play(FreeRun);
        Assert.Equal(ControlMode.touch, InGameModeSelecter.playerTemp.GetComponent<BikeControl>().controlMode);
    }

    [Fact]
    public void ExitAsksWithAnInterstitialAndQuitsOnYes()
    {
        Start();
        Said();
        Play("Exit");
        Assert.True(Shown("Exit Panel"));
        Assert.Contains("Interstitial shown", Said());
        Play("No");
        Assert.False(Shown("Exit Panel"));
        // No must close the panel without setting EngineHost.quit, which Application.Quit sets.
        Assert.False(UnityEngine.EngineHost.quit);
        Play("Exit", "Yes");
        Assert.True(UnityEngine.EngineHost.quit);
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Start();
        Play("Rate Us", "More Games", "Water Dirt Bike",
            "Police Crime City", "Grand Robot Battle");
        // Each of the five taps must write one OpenURL line for a Play Store page.
        Assert.Equal(5, Regex.Matches(Said(), @"OpenURL: https://play\.google\.com/store/apps/\S+").Count);
        Race(1, "wait 7");
        Play(Finish(3));
        Said();
        Play("wait 3", "More Games");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Games", Said());
    }
}
