/*
 * Walks the menus between the main menu and the game: mode select, the garage for browsing and
 * buying bikes, level select, objectives and the loading bar. Garage opens bike select with a
 * chosen number of unlocked bikes and returns its handler. Locked reads whether a bike's fourth
 * child is active, which the tests take as its lock. Saves live in the in-memory PlayerPrefs, so
 * tests write keys before stepping and read them back after.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Steps;

public class MenuTests
{
    [Fact]
    public void ModeButtonsSetTheirFlagAloneAfterEnteringClearsThem()
    {
        Start();
        // All three flags are set first, so the check after Play proves that entering mode select
        // clears them.
        ModeHandler.isRace = ModeHandler.isTimeMode = ModeHandler.isFreeMode = true;
        Play("Play");
        Assert.False(ModeHandler.isRace || ModeHandler.isTimeMode || ModeHandler.isFreeMode);
        Play("Time Attack");
        Assert.True(ModeHandler.isTimeMode && !ModeHandler.isRace && !ModeHandler.isFreeMode);
        Assert.Equal("Bike Select", Scene());
        // Race shows an ad on the way and still lands in Bike Select, while Free Run skips the
        // garage and goes to Objectives.
        Play("Back", "Race");
        Assert.Contains("Ad shown", Said());
        Assert.True(ModeHandler.isRace && !ModeHandler.isTimeMode && !ModeHandler.isFreeMode);
        Assert.Equal("Bike Select", Scene());
        Play("Back", "Free Run");
        Assert.True(ModeHandler.isFreeMode && !ModeHandler.isRace && !ModeHandler.isTimeMode);
        Assert.Equal("Objectives", Scene());
    }

    [Fact]
    public void FirstRunStartsWithNoCoinsAndTheLabelFollowsTheSave()
    {
        Start();
        PlayerPrefs.SetInt("Coins", 900);
        PlayerPrefs.SetInt("BikesUnlocked", 3);
        Play("Play", "Race");
        // On a first run, entering resets the values written before: Coins reads 0 and
        // BikesUnlocked goes back to 1.
        Assert.Equal("0", Text("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("BikesUnlocked"));
        PlayerPrefs.SetInt("Coins", 700);
        Play("");
        Assert.Equal("700", Text("Coins"));
        // Coming back must keep 700, so the reset happens only on the first entry.
        Play("Back", "Race");
        Assert.Equal("700", Text("Coins"));
    }

    static BikeSelectHandler Garage(int unlocked)
    {
        Start();
        // Setting First Time to 2 keeps the first-run reset from overwriting BikesUnlocked.
        PlayerPrefs.SetInt("First Time", 2);
        PlayerPrefs.SetInt("BikesUnlocked", unlocked);
        Play("Play", "Race");
        return GameObject.Find("BikeSelectHandler").GetComponent<BikeSelectHandler>();
    }

    static bool Locked(BikeSelectHandler garage, int bike) => garage.bikes[bike - 1].transform.GetChild(3).gameObject.activeSelf;

    [Fact]
    public void BrowsingCyclesTheBikesAndShowsPlayOnlyForUnlockedOnes()
    {
        var garage = Garage(2);
        Assert.False(Locked(garage, 2));
        Assert.True(Locked(garage, 3));
        // Each tuple gives the button tapped, the one bike that must then be shown, and whether
        // Play shows. With two bikes unlocked, Play shows only for bikes 1 and 2. Next wraps from
        // 4 to 1, and Previous wraps from 1 to 4.
        foreach (var (tap, bike, play) in new[] { ("Next", 2, true), ("Next", 3, false), ("Next", 4, false), ("Next", 1, true),
            ("Previous", 4, false), ("Previous", 3, false), ("Previous", 2, true), ("Previous", 1, true) })
        {
            Play(tap + " Bike");
            for (int b = 1; b <= 4; b++)
            {
                Assert.Equal(b == bike, Shown("Bike " + b));
            }
            Assert.Equal(play, Shown("Play"));
        }
    }

    [Theory]
    [InlineData(2, 6000)]
    [InlineData(3, 8000)]
    [InlineData(4, 10000)]
    public void BuyingTakesThePriceOnlyWhenTheCoinsAreThere(int bike, int price)
    {
        var garage = Garage(1);
        // Bike n takes n-1 Next taps from bike 1; for example, bike 3 takes two.
        for (int i = 1; i < bike; i++)
        {
            Play("Next Bike");
        }
        Assert.Equal(price.ToString(), Text("Price"));
        // One coin short must show Low Cash and change no save. Low Cash hides again after a
        // four-second wait.
        PlayerPrefs.SetInt("Coins", price - 1);
        Play("Buy");
        Assert.True(Shown("Low Cash"));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("BikesUnlocked"));
        Play("wait 4");
        Assert.False(Shown("Low Cash"));
        PlayerPrefs.SetInt("Coins", price);
        // Exactly the price leaves 0 coins and unlocks up to this bike; for example, 8000 coins
        // for bike 3 gives BikesUnlocked 3.
        Play("Buy");
        Assert.Equal("0", Text("Coins"));
        Assert.Equal(bike, PlayerPrefs.GetInt("BikesUnlocked"));
        Assert.False(Locked(garage, bike));
        Assert.True(Shown("Play"));
        // Once the bike is bought the Buy button is gone, so a further tap is reported and takes
        // nothing.
        Play("Buy");
        Assert.Contains("No button named Buy", Said());
        Assert.Equal("0", Text("Coins"));
    }

    [Fact]
    public void AFinishedVideoAddsCoinsAndAMissingOneIsSaid()
    {
        Garage(1);
        Play("Watch Video");
        Assert.True(Shown("Video Box"));
        // A finished video adds 200 coins and closes the box. With no ad loaded, the box gives way
        // to Video Not Available and Coins stays at 200.
        Play("Play Video");
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.False(Shown("Video Box"));
        Advertisement.noAdLoaded = true;
        Play("Watch Video", "Play Video");
        Assert.True(Shown("Video Not Available"));
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Play("wait 4", "Close");
        Assert.False(Shown("Video Not Available"));
        Assert.False(Shown("Video Box"));
    }

    [Fact]
    public void TheBikeOnShowSpinsAndTransformsEveryTwoSeconds()
    {
        Garage(1);
        var model = GameObject.Find("Model");
        Quaternion before = model.transform.rotation;
        // 2.5 seconds passes the first two-second mark, so the model has turned and played
        // Transform Bike. Two more seconds bring Transform Back.
        Play("wait 2.5");
        Assert.Equal("Transform Bike", model.GetComponent<Animator>().state);
        Assert.NotEqual(before, model.transform.rotation);
        Play("wait 2");
        Assert.Equal("Transform Back", model.GetComponent<Animator>().state);
    }

    [Fact]
    public void GarageGoesOnToLevelSelectOrBackToModeSelect()
    {
        Garage(1);
        Play("Play");
        Assert.Equal("Level Select", Scene());
        Play("Back", "Back");
        Assert.Equal("Mode Select", Scene());
    }

    [Fact]
    public void LevelSelectShowsTheModesPanelUnlockedUpToTheSave()
    {
        Start();
        // RaceLevels 3 unlocks levels 1 to 3: slot 3's second child is hidden and slot 4's is
        // shown, and tapping level 4 is reported as no such button.
        PlayerPrefs.SetInt("RaceLevels", 3);
        Play("Play", "Race", "Play");
        Assert.False(Shown("Time Levels"));
        Assert.True(Shown("Race Level 3"));
        Assert.False(GameObject.Find("Race Slot 3").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(GameObject.Find("Race Slot 4").transform.GetChild(1).gameObject.activeSelf);
        Play("Race Level 4");
        Assert.Contains("No button named Race Level 4", Said());
        Play("Race Level 3");
        Assert.Equal(3, LevelMenuHandler.raceLevelIndex);
        Assert.Equal("Objectives", Scene());
        // Starting again checks the time attack side, with its own save key and level index.
        Start();
        PlayerPrefs.SetInt("TimeLevels", 2);
        Play("Play", "Time Attack", "Play");
        Assert.False(Shown("Race Levels"));
        Assert.False(GameObject.Find("Time Slot 2").transform.GetChild(1).gameObject.activeSelf);
        Play("Back");
        Assert.Equal("Bike Select", Scene());
        Play("Play", "Time Level 2");
        Assert.Equal(2, LevelMenuHandler.timeLevelIndex);
        Assert.Equal("Objectives", Scene());
    }

    [Fact]
    public void ObjectivesShowTheChosenLevelsOrLoadAtOnceInFreeMode()
    {
        Start();
        PlayerPrefs.SetInt("RaceLevels", 2);
        Play("Play", "Race", "Play");
        // Drains output, so only the interstitial shown by Objectives is checked.
        Said();
        Play("Race Level 2");
        Assert.True(Shown("Race Objective 2"));
        Assert.False(Shown("Race Objective 1") || Shown("Loading"));
        Assert.Contains("Interstitial shown", Said());
        Play("Next");
        Assert.True(Shown("Loading"));
        Start();
        Play("Play", "Free Run");
        Assert.True(Shown("Loading"));
    }

    [Fact]
    public void TheLoadingBarLetsGameInOnlyWhenFull()
    {
        Start();
        // The scene stays on Objectives while fillAmount is below 1. One more step fills the bar
        // and lets Game load.
        Play("Play", "Race", "Play", "Race Level 1",
            "Next", "wait 3.6", "", "");
        // 111 frames of 0.009.
        Assert.Equal(0.999f, GameObject.Find("Fill").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("Objectives", Scene());
        Play("");
        Assert.Equal("Game", Scene());
    }
}
