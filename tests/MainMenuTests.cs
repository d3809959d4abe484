using UnityEngine;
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
}
