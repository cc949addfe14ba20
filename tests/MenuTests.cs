/*
 * Checks a first launch: with empty PlayerPrefs, one frame is enough for the menu to write its
 * default balance, XP, rating state, owned first car and full tank, log a start event and show
 * those values in its labels.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void M1_FirstLaunchWritesDefaultsAndFillsTheMenu()
    {
        MenuManager menu = MenuScene.Build();
        Frame();
        Assert.Equal(5000, PlayerPrefs.GetInt("EarnedVDollar"));
        Assert.Equal(0, PlayerPrefs.GetInt("xP"));
        Assert.Equal(2, PlayerPrefs.GetInt("rated"));
        Assert.Equal(1, PlayerPrefs.GetInt("car0"));
        Assert.Equal(0, PlayerPrefs.GetInt("car10"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("fuelAmount"));
        Assert.Contains("0Start", UnityEngine.Analytics.Analytics.events);
        Assert.Equal("5000", menu.txtVD.text);
        Assert.Equal("0", menu.txtXp.text);
        Assert.Equal(1f, menu.carFuel.fillAmount);
        Assert.Equal("Car 1", menu.carSelection.carName.text);
        NoErrors();
    }
}
