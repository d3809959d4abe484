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
        Play("MainMenuHandler OnPlay");
        Assert.Equal("Mode Select", Scene());
    }

    [Fact]
    public void ControlChoiceIsSetAsAPairAndTakenByTheBike()
    {
        Start();
        Play("MainMenuHandler OnSettings");
        Assert.True(Shown("Settings"));
        Play("MainMenuHandler OnCross");
        Assert.False(Shown("Settings"));
        Play("MainMenuHandler OnSettings", "MainMenuHandler OnTilt");
        Assert.False(Shown("Settings"));
        Assert.True(MainMenuHandler.isTilt && !MainMenuHandler.isArrow);
        Play(FreeRun);
        Assert.Equal(ControlMode.simple, InGameModeSelecter.playerTemp.GetComponent<BikeControl>().controlMode);
        Play("PauseHandler OnMainMenu", "MainMenuHandler OnSettings", "MainMenuHandler OnArrows");
        Assert.True(MainMenuHandler.isArrow && !MainMenuHandler.isTilt);
        Play(FreeRun);
        Assert.Equal(ControlMode.touch, InGameModeSelecter.playerTemp.GetComponent<BikeControl>().controlMode);
    }

    [Fact]
    public void ExitAsksWithAnInterstitialAndQuitsOnYes()
    {
        Start();
        Said();
        Play("MainMenuHandler OnExit");
        Assert.True(Shown("Exit"));
        Assert.Contains("Interstitial shown", Said());
        Play("MainMenuHandler OnNo");
        Assert.False(Shown("Exit"));
        Assert.False(UnityEngine.EngineHost.quit);
        Play("MainMenuHandler OnExit", "MainMenuHandler OnYes");
        Assert.True(UnityEngine.EngineHost.quit);
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Start();
        Play("MainMenuHandler OnRateUs", "MainMenuHandler OnMoreGames", "MainMenuHandler OnWaterDirtBike",
            "MainMenuHandler OnPoliceCrimeCity", "MainMenuHandler OnGrandRobotBattle");
        Assert.Equal(5, Regex.Matches(Said(), @"OpenURL: https://play\.google\.com/store/apps/\S+").Count);
        Race(1, "wait 7");
        Play(Finish(3));
        Play("wait 3", "GameOverHandler GameLinks https://example.com/page");
        Assert.Contains("OpenURL: https://example.com/page", Said());
    }
}
