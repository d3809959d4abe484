using System.Threading.Tasks;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Steps;

public class GameTests
{
    /// <summary>
    /// Runs once as a race and once as a time attack, because the HUD that Resume brings back
    /// differs: the race shows Laps and Position, and the time attack shows Time Mode Timer.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PauseFreezesTimeAndResumeBringsBackTheModesHud(bool race)
    {
        if (race)
        {
            Race(1, "wait 4");
        }
        else
        {
            TimeAttack(1, "TimeModeStartHandler OnTriggerEnter Player");
        }
        // Drains earlier console output, so the Contains check below sees only what Pause wrote.
        Said();
        Play("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Pause Menu"));
        Assert.False(Shown("Bike Controls") || Shown("Pause") || Shown("Time Mode Timer") || Shown("Laps") || Shown("Position"));
        Assert.Contains("Interstitial shown", Said());
        // Time.deltaTime is the frame step times timeScale, so a second of waiting at timeScale 0
        // must leave timeRemaining unchanged.
        float left = TimeModeTimerHandler.timeRemaining;
        Play("wait 1");
        Assert.Equal(left, TimeModeTimerHandler.timeRemaining);
        Play("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Bike Controls") && Shown("Pause"));
        Assert.False(Shown("Pause Menu"));
        Assert.Equal(!race, Shown("Time Mode Timer"));
        Assert.Equal(race, Shown("Laps") && Shown("Position"));
        // Time.timeScale is static and survives scene loads, so leaving through the pause menu
        // must set it back to 1, or the menu would run with a frozen clock.
        Play("Pause", "Main Menu");
        Assert.Equal("Main Menu", Scene());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TransformSwapsTheImagesAnimatesAndChangesTheTopSpeed()
    {
        Start();
        Play(FreeRun);
        var control = InGameModeSelecter.playerTemp.GetComponent<BikeControl>();
        var model = InGameModeSelecter.playerTemp.transform.GetChild(0).GetComponent<Animator>();
        float top = control.topSpeed;
        Play("Transform");
        Assert.True(Shown("Transforming") && !Shown("Idle"));
        Assert.Equal("Transform Bike", model.state);
        // The first press lowers topSpeed by exactly boost; for example, 30 and 5 give 25. The
        // second press must give back the value read before.
        Assert.Equal(top - control.boost, control.topSpeed);
        Play("Transform");
        Assert.True(Shown("Idle") && !Shown("Transforming"));
        Assert.Equal("Transform Back", model.state);
        Assert.Equal(top, control.topSpeed);
    }

    [Fact]
    public void TrafficRunsOnlyNearTheViewAndStopsForWhatIsInFront()
    {
        Start();
        Play(FreeRun);
        GameObject car = GameObject.Find("Traffic Car 1");
        var controller = car.GetComponent<SplineController>();
        Assert.True(controller.enabled);
        Assert.False(GameObject.Find("Traffic Car 2").GetComponent<SplineController>().enabled);
        // 40 units ahead, the view is about 51 units to each side; the margin reaches past it.
        car.transform.position = new Vector3(200, 0, 40);
        // An empty step lets the game react to the new position before enabled is read.
        Play("");
        Assert.False(controller.enabled);
        car.transform.position = new Vector3(100, 0, 40);
        Play("");
        Assert.True(controller.enabled);
        // Speed drops to 0 while the player or another traffic car stays in the trigger, and goes
        // back to 5 when the player leaves.
        Play("CarStopHandler OnTriggerStay Player");
        Assert.Equal(0, controller.Speed);
        Play("CarStopHandler OnTriggerExit Player");
        Assert.Equal(5, controller.Speed);
        Play("CarStopHandler OnTriggerStay Traffic Car");
        Assert.Equal(0, controller.Speed);
    }

    [Fact]
    public void WheelArrowsCopyTheWheelsRotation()
    {
        Start();
        Play(FreeRun);
        Transform front = InGameModeSelecter.playerTemp.transform.GetChild(1);
        Transform back = InGameModeSelecter.playerTemp.transform.GetChild(2);
        // Each wheel is turned about different axes, so each arrow is shown to follow its own
        // wheel rather than the other wheel or a shared value.
        front.Rotate(new Vector3(0, 30, 0));
        back.Rotate(new Vector3(0, -45, 10));
        Play("");
        Assert.Equal(front.rotation, GameObject.Find("Front Wheel Arrow").transform.rotation);
        Assert.Equal(back.rotation, GameObject.Find("Back Wheel Arrow").transform.rotation);
    }

    [Fact]
    public void CoinsLabelShowsTheSavedCoins()
    {
        Start();
        Play("Play", "Race", "Play");
        // The coins are saved after the scene is loaded, so the label must reread the save while
        // running, not only on entry.
        PlayerPrefs.SetInt("Coins", 1234);
        Play("");
        Assert.Equal("1234", Text("Coins"));
    }

    [Fact]
    public void AdsInitializeShowOnlyWhenReadyAndPayOnlyAFinishedVideo()
    {
        Start();
        // The service answers on a later frame: Start must not wait for it, and the first visit
        // finds no ad ready yet.
        Assert.True(Task.Run(() => Play("Play")).Wait(5000));
        Assert.DoesNotContain("Ad shown", Said());
        Play("Race", "Back");
        // By the second visit the service has answered, so the ad is shown.
        Assert.True(Advertisement.isInitialized);
        Assert.Contains("Ad shown", Said());
        // With no ad loaded, the next visit must skip the ad rather than show one.
        Advertisement.noAdLoaded = true;
        Play("Race", "Back");
        Assert.DoesNotContain("Ad shown", Said());
        Play("Race");
        GameObject ads = GameObject.Find("AdMaster");
        // SendMessage calls HandleShowResult on every MonoBehaviour of AdMaster. Skipped and
        // Failed must leave Coins at 0, and only Finished adds 200.
        ads.SendMessage("HandleShowResult", ShowResult.Skipped);
        ads.SendMessage("HandleShowResult", ShowResult.Failed);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        ads.SendMessage("HandleShowResult", ShowResult.Finished);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
    }
}
