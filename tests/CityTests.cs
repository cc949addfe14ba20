/*
 * Checks the city fuel bar against simulated time. FuelBar builds a checkpoint timer and a fuel
 * bar with an Image, wakes them and closes the fuel screen. The test then reads the Image fill as
 * fuel drains over 180 seconds. It checks two 700 V$ refills: one from 1000, which succeeds, and
 * one from the 300 left, which does not. It ends with a refill from a finished rewarded ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class CityTests : SceneTest
{
    /// <summary>The fuel bar of a city scene, beside the checkpoint timer it reads.</summary>
    static VehicleFuelBar FuelBar()
    {
        SceneBuilder.Add<CheckpointTimer>("CheckpointTimer");
        VehicleFuelBar fuel = SceneBuilder.Add<VehicleFuelBar>("FuelBar");
        fuel.gameObject.AddComponent<Image>();
        SceneBuilder.Wake();
        // Closed after Wake, so the fuel screen starts shut whatever Wake left it as.
        fuel.FuelScreenOpen.SetActive(false);
        return fuel;
    }

    [Fact]
    public void C4_FuelDrainsIn180SecondsAndRefillsFor700()
    {
        Host.Reset("_part2");
        PlayerPrefs.SetInt("EarnedVDollar", 1000);
        VehicleFuelBar fuel = FuelBar();
        Image bar = fuel.GetComponent<Image>();
        // 90 seconds is half of the 180 second drain, so the fill sits near 0.5.
        Run(90);
        Assert.InRange(bar.fillAmount, 0.49f, 0.51f);
        Assert.False(fuel.FuelScreenOpen.activeSelf);
        // 90 + 91 = 181 seconds passes the 180 second mark, leaving the bar empty with the screen
        // open and the timer stopped.
        Run(91);
        Assert.Equal(0f, bar.fillAmount);
        Assert.True(fuel.FuelScreenOpen.activeSelf);
        Assert.True(fuel.IsstopTimer);

        fuel.Use700VDollar();
        Assert.Equal(1f, bar.fillAmount);
        Assert.False(fuel.FuelScreenOpen.activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("EarnedVDollar"));
        // Another 181 seconds empties the bar again, and the 300 left is less than 700, so this
        // refill changes neither the bar nor the balance.
        Run(181);
        fuel.Use700VDollar();
        Assert.Equal(0f, bar.fillAmount);
        Assert.Equal(300, PlayerPrefs.GetInt("EarnedVDollar"));
        // A finished Unity ad refuels in _part2.
        PlayerPrefs.SetString("store", "Google");
        Advertisement.available.Add("rewardedVideo");
        fuel.ViewAd();
        // One frame lets the ad result reach the fuel bar before its saved fuel and flags are
        // read.
        Frame();
        Assert.True(PlayerPrefs.GetFloat("fuelAmount") > 0.99f && !fuel.FuelScreenOpen.activeSelf && !fuel.IsstopTimer);
        NoErrors();
    }
}
