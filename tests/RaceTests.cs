/*
 * Drives race mode through the command lines in Steps: choosing a bike and a level, the countdown,
 * the lap triggers, the placing and the finish screens. Each test starts from a clean save and the
 * main menu, through Start or Race, so earlier tests leave no PlayerPrefs or scene state behind.
 * Trigger hits are sent as "Handler OnTriggerEnter Collider" lines, in the order a real lap
 * crosses them. The checks read scene objects, PlayerPrefs and static fields such as
 * InGameModeSelecter.playerTemp and RaceController.currentLap.
 */
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using Xunit;
using static Steps;

public class RaceTests
{
    [Fact]
    public void SpawnPutsTheChosenBikeAtTheLevelsPointWithItsHud()
    {
        Start();
        // These are set after Start because Start deletes all prefs. With two bikes and two race
        // levels saved, one "Next Bike" click and "Race Level 2" should spawn Bike 2 at spawn
        // point 2.
        PlayerPrefs.SetInt("First Time", 2);
        PlayerPrefs.SetInt("BikesUnlocked", 2);
        PlayerPrefs.SetInt("RaceLevels", 2);
        Play("Play", "Race", "Next Bike", "Play",
            "Race Level 2", "Next", "wait 4");
        Assert.Equal("Bike 2(Clone)", InGameModeSelecter.playerTemp.name);
        Assert.Equal(GameObject.Find("Race Spawn Point 2").transform.position, InGameModeSelecter.playerTemp.transform.position);
        Assert.True(Shown("Race Level 2") && Shown("Race Timer") && Shown("Laps") && Shown("Position"));
        Assert.False(Shown("Race Level 1") || Shown("Time Mode Timer"));
        // A second clean start shows that Free Run spawns the default bike 1 and parents it under
        // the free spawn point.
        Start();
        Play(FreeRun);
        Transform point = GameObject.Find("Free Spawn Point").transform;
        Assert.Equal("Bike 1(Clone)", InGameModeSelecter.playerTemp.name);
        Assert.Equal(point.position, InGameModeSelecter.playerTemp.transform.position);
        Assert.Equal("Bike 1(Clone)", point.GetChild(0).name);
    }

    /// <summary>
    /// Each row gives a level and the speeds its two opponents should have once "Go!" shows.
    /// </summary>
    [Theory]
    [InlineData(1, 24, 26)]
    [InlineData(2, 26, 28)]
    [InlineData(3, 27, 28)]
    [InlineData(4, 28, 29)]
    [InlineData(5, 30, 32)]
    public void CountdownHoldsEveryoneThenReleasesAtTheLevelsSpeeds(int level, float speed1, float speed2)
    {
        Race(level);
        var opponent1 = GameObject.FindWithTag("Opponent1").GetComponent<SplineController>();
        var opponent2 = GameObject.FindWithTag("Opponent2").GetComponent<SplineController>();
        var model = opponent1.transform.GetChild(0).GetComponent<Animator>();
        // Frozen means the player's Rigidbody is kinematic, so the bike is held until the
        // countdown ends.
        Assert.True(Frozen);
        Assert.Equal((0f, 0f), (opponent1.Speed, opponent2.Speed));
        Assert.Equal(("3", "1", "3"), (Text("Count"), Text("Lap"), Text("Place")));
        // Each "wait 1" moves one second ahead, so the count goes 3, 2, 1 and then "Go!" three
        // seconds after entering the level.
        Play("wait 1");
        Assert.Equal("2", Text("Count"));
        Play("wait 1");
        Assert.Equal("1", Text("Count"));
        Play("wait 1");
        Assert.Equal("Go!", Text("Count"));
        Assert.False(Frozen);
        Assert.Equal((speed1, speed2), (opponent1.Speed, opponent2.Speed));
        Assert.Equal(speed1, model.floats["speed"]);
        Assert.Equal(1, RaceController.currentLap);
        // Two seconds after "Go!" the opponent model should be in "Transform Bike". The race timer
        // stays shown for one more second.
        Play("wait 2");
        Assert.Equal("Transform Bike", model.state);
        Assert.True(Shown("Race Timer"));
        Play("wait 1");
        Assert.False(Shown("Race Timer"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void LapsTurnOnTheirCheckpointsAndObstacles(int level)
    {
        // "wait 7" runs past the whole countdown and the timer display, which take six seconds,
        // before the start line is crossed.
        Race(level, "wait 7", "RaceStartHandler OnTriggerEnter Player");
        Assert.False(Shown("RaceStartHandler"));
        Play("MidwayBlocksHandler OnTriggerEnter Player");
        Assert.True(Shown("Midway Blocks"));
        GameObject blocks = GameObject.Find("Blocks");
        // The blocks are switched off by hand so that the reactivation trigger has something to
        // show.
        blocks.SetActive(false);
        Play("BlockReActivationHandler OnTriggerEnter Player");
        Assert.True(blocks.activeSelf);
        Play("RaceCPFinishActivator OnTriggerEnter Player");
        Assert.True(Shown("LapCheckpointHandler"));
        Assert.False(Shown("RaceFinishHandler"));
        // After the activator fires, the midway blocks stay on every level here except level 3.
        Assert.Equal(level != 3, Shown("Midway Blocks"));
        // The lap checkpoint moves the lap to 2 and hides itself. Only the next pass over the
        // activator shows the finish line.
        Play("LapCheckpointHandler OnTriggerEnter Player");
        Assert.Equal(2, RaceController.currentLap);
        Assert.Equal("2", Text("Lap"));
        Assert.False(Shown("LapCheckpointHandler"));
        Play("RaceCPFinishActivator OnTriggerEnter Player");
        Assert.True(Shown("RaceFinishHandler"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void TheCrossingOrderGivesThePlace(int place)
    {
        // Crossing sends the opponents ahead first. For place 3 that is opp1, then opp2, then
        // Player.
        Race(1, Crossing(place));
        Assert.Equal(place.ToString(), Text("Place"));
        Assert.Equal(place, GameObject.Find("PositionCalculationHandler").GetComponent<PositionCalculationHandler>().GetPosition());
    }

    /// <summary>
    /// Each row is level, saved RaceLevels, place and the expected RaceLevels. Only a win on the
    /// furthest saved level raises it: for example, 1/1 becomes 2, while 2/4 stays 4.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 1, 2)]
    [InlineData(2, 4, 1, 4)]
    [InlineData(5, 5, 1, 5)]
    [InlineData(1, 1, 2, 1)]
    public void FinishPaysAndUnlocksOnlyAWinFromTheFurthestLevel(int level, int saved, int place, int unlocked)
    {
        Race(level, "wait 7");
        // This is set after Race because Race itself writes RaceLevels as the entered level.
        PlayerPrefs.SetInt("RaceLevels", saved);
        Play(Finish(place));
        Assert.True(Frozen);
        Assert.False(GameObject.Find("RaceFinishHandler").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(place == 1, Shown("Fireworks"));
        Assert.False(Shown("Race Win") || Shown("Game Over"));
        // The result panel appears three seconds after the finish, and the fireworks are gone by
        // then.
        Play("wait 3");
        Assert.Equal(place == 1, Shown("Race Win"));
        Assert.Equal(place != 1, Shown("Game Over"));
        Assert.False(Shown("Fireworks") || Shown("Laps") || Shown("Bike Controls"));
        // Coins start at zero after the clean start, so only a win's 500 shows up.
        Assert.Equal(place == 1 ? 500 : 0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("RaceLevels"));
        Play(place == 1 ? "Next" : "Main Menu");
        Assert.Equal(place == 1 ? "Mode Select" : "Main Menu", Scene());
    }

    [Fact]
    public void GameOverRestartsTheSameLevelOrGoesToTheMenu()
    {
        Race(2, "wait 7");
        Play(Finish(3));
        Play("wait 3");
        Assert.False(Shown("Laps") || Shown("Position"));
        // This is set on purpose so the test can check that Restart clears it.
        TimeModeStartHandler.timeModeStarted = true;
        Play("Restart");
        Assert.Equal("Game", Scene());
        Assert.False(TimeModeStartHandler.timeModeStarted);
        Assert.True(Shown("Race Level 2") && Shown("Laps"));
        // Restart reloads the same level with the countdown back at 3.
        Assert.Equal("3", Text("Count"));
        Play("wait 7");
        Play(Finish(3));
        Play("wait 3", "Main Menu");
        Assert.Equal("Main Menu", Scene());
    }
}
