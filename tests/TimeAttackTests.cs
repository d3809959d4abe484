/*
 * Drives time attack mode through Steps: the start line, checkpoints, finish and running out of
 * time, all checked against the static TimeModeTimerHandler.timeRemaining and the scene.
 * TimeAttack starts clean and saves the entered level as TimeLevels. The tests then change that
 * save or the ad flag before the trigger that reads them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Steps;

public class TimeAttackTests
{
    /// <summary>
    /// Each row gives a level and the seconds each checkpoint adds.
    /// </summary>
    [Theory]
    [InlineData(1, 15)]
    [InlineData(4, 30)]
    [InlineData(5, 30)]
    public void StartLineRunsTheClockAndEachCheckpointAddsTime(int level, float bonus)
    {
        TimeAttack(level);
        Assert.True(Shown("Time Level " + level) && Shown("Time Mode Timer"));
        Assert.Equal("60.0", Text("Time"));
        Assert.False(Shown("CP1Handler"));
        Play("TimeModeStartHandler OnTriggerEnter Player", "wait 1");
        Assert.False(Shown("TimeModeStartHandler"));
        // One second after the start trigger, the 60-second clock reads just under 59. The range
        // allows for the step length.
        Assert.InRange(TimeModeTimerHandler.timeRemaining, 58.9f, 59f);
        Assert.Equal(TimeModeTimerHandler.timeRemaining.ToString("F1"), Text("Time"));
        for (int cp = 1; cp <= 3; cp++)
        {
            Assert.True(Shown("CP" + cp + "Handler"));
            float before = TimeModeTimerHandler.timeRemaining;
            Play("CP" + cp + "Handler OnTriggerEnter Player");
            // The checkpoint's own line also uses up one engine step. On level 1, about 59.0
            // becomes 74.0 minus one step, compared to three decimal places.
            Assert.Equal(before + bonus - EngineHost.step, TimeModeTimerHandler.timeRemaining, 3);
            Assert.False(Shown("CP" + cp + "Handler"));
        }
        Assert.True(Shown("TimeModeFinishHandler"));
    }

    [Theory]
    [InlineData(1, 0, "Next", 2, "Mode Select")]
    [InlineData(2, 3, "Main Menu", 3, "Main Menu")]
    [InlineData(5, 5, "Restart", 5, "Game")]
    public void FinishStopsTheClockPaysAndUnlocksFromTheFurthestLevel(int level, int saved, string button, int unlocked, string scene)
    {
        TimeAttack(level, "TimeModeStartHandler OnTriggerEnter Player", "CP1Handler OnTriggerEnter Player",
            "CP2Handler OnTriggerEnter Player", "CP3Handler OnTriggerEnter Player");
        // The saved level is set after the checkpoints because TimeAttack wrote TimeLevels as the
        // entered level.
        PlayerPrefs.SetInt("TimeLevels", saved);
        Play("TimeModeFinishHandler OnTriggerEnter Player");
        float left = TimeModeTimerHandler.timeRemaining;
        Assert.True(Frozen && Shown("Fireworks"));
        Assert.False(Shown("Bike Controls") || Shown("Pause") || Shown("Time Mode Timer"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("TimeLevels"));
        Play("wait 3");
        // The clock has stopped: three seconds later the remaining time is unchanged.
        Assert.Equal(left, TimeModeTimerHandler.timeRemaining);
        Assert.True(Shown("Level Complete"));
        Assert.False(Shown("Fireworks"));
        Play(button);
        Assert.Equal(scene, Scene());
        // Only Restart reloads the same level with a fresh 60.0 clock.
        Assert.Equal(scene == "Game", Shown("Time Level " + level) && Text("Time") == "60.0");
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TimeOutOffersAVideoWhenOneIsLoadedElseEndsTheGame(bool loaded)
    {
        TimeAttack(1, "TimeModeStartHandler OnTriggerEnter Player", "CP1Handler OnTriggerEnter Player",
            "CP2Handler OnTriggerEnter Player", "CP3Handler OnTriggerEnter Player");
        // This is set after the run so that the time-out sees the chosen ad state.
        Advertisement.noAdLoaded = !loaded;
        // On level 1 the clock holds 60 plus three bonuses of 15, or 105 seconds, so 106 seconds
        // always runs out.
        Play("wait 106");
        Assert.Equal(loaded, Shown("Extra Time"));
        Assert.Equal(!loaded, Shown("Game Over"));
        Assert.Equal(loaded, Shown("Time Mode Timer") || Shown("Pause"));
        Assert.False(Shown("Bike Controls"));
        // Crossing the finish with no time left wins nothing.
        Play("TimeModeFinishHandler OnTriggerEnter Player", "wait 3");
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.False(Shown("Level Complete"));
        if (loaded)
        {
            Assert.Equal("0.0", Text("Time"));
            Play("Watch Video");
            // Watching the video adds about 50 seconds and gives the controls back.
            Assert.InRange(TimeModeTimerHandler.timeRemaining, 49.9f, 50f);
            Assert.True(Shown("Bike Controls"));
            Play("Close");
            Assert.False(Shown("Extra Time"));
        }
    }
}
