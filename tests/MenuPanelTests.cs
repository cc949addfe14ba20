/*
 * Checks MenuManager's panels, timers, rewards and scene changes. Each test builds the menu, runs
 * its first frame, then calls the manager's public methods or presses keys. It reads back UI
 * state, PlayerPrefs, ad counters, scheduled notifications and the scene history. Countdown seeds
 * the hourly reward's saved state so a test can choose how many minutes remain and which day is
 * stored.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Notes = SA.Common.Pattern.Singleton<AndroidNotificationManager>;

public class MenuPanelTests : SceneTest
{
    /// <summary>The menu after its first frame.</summary>
    static MenuManager Menu()
    {
        MenuManager m = MenuScene.Build();
        Frame();
        return m;
    }

    static void Countdown(int minutesLeft, int day)
    {
        DateTime now = DateTime.Now;
        PlayerPrefs.SetInt("TimeRewardStart", 2);
        // Hr holds the due time as minutes since midnight: at 14:30 with 2 minutes left it is 870
        // + 2 = 872. A negative minutesLeft puts the due time in the past.
        PlayerPrefs.SetInt("Hr", now.Hour * 60 + now.Minute + minutesLeft);
        PlayerPrefs.SetInt("Date", day);
    }

    [Fact]
    public void M2_PanelsOpenAndEscapeClosesThem()
    {
        MenuManager m = Menu();
        m.MenuInit();
        Assert.True(m.Menu.activeSelf);
        Key(KeyCode.Escape);
        Assert.True(m.areYouSure.activeSelf);
        // Each entry pairs an opener with its panel and the quit code it sets. Escape must close
        // that panel, bring back the menu and return quit to 1.
        var panels = new (Action open, GameObject panel, int quit)[] {
            (m.GarageInit, m.Garage, 2), (m.SettingInit, m.BlockSetting, 3), (m.LAInit, m.BlockLA, 4), (m.InAppInit, m.BlockInApp, 5),
            (m.FreeCoinInit, m.BlockFree, 6), (m.SimulatorInit, m.BlockSimulator, 7), (m.StuntParkInit, m.stuntPark, 10) };
        foreach (var p in panels)
        {
            p.open();
            Assert.True(p.panel.activeSelf);
            Assert.Equal(p.quit, m.quit);
            Key(KeyCode.Escape);
            Assert.False(p.panel.activeSelf);
            Assert.True(m.Menu.activeSelf);
            Assert.Equal(1, m.quit);
        }
        // Across all seven opens exactly one interstitial is shown.
        Assert.Equal(1, AppLovin.interstitialsShown);
        // MPInit sets quit 8, and the multiplayer scene becomes active after one frame.
        m.MPInit();
        Assert.Equal(8, m.quit);
        Frame();
        Assert.Equal("MultiplayerScene", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void SimulatorShowsOneAdAndFallsBackToUnityAds()
    {
        // noAds 1 blocks any ad. Without it, with the AppLovin interstitial not loaded and a Unity
        // ad available, two simulator opens show one Unity ad and no AppLovin one.
        PlayerPrefs.SetInt("noAds", 1);
        MenuManager m = Menu();
        AppLovin.interstitialLoaded = false;
        Advertisement.available.Add("");
        m.SimulatorInit();
        Assert.Empty(Advertisement.shown);
        PlayerPrefs.DeleteKey("noAds");
        m.SimulatorInit();
        m.SimulatorInit();
        Assert.Single(Advertisement.shown);
        Assert.Equal(0, AppLovin.interstitialsShown);
    }

    [Fact]
    public void GarageCloseOnTheMenuAsksAndABoughtStuntParkLoadsTheCity()
    {
        // With purchsd 1 the stunt park does not open its panel; it saves StuntPark 2 and loads
        // the city.
        PlayerPrefs.SetInt("purchsd", 1);
        MenuManager m = Menu();
        m.GarageClose();
        Assert.True(m.areYouSure.activeSelf);
        m.StuntParkInit();
        Assert.False(m.stuntPark.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("StuntPark"));
        Assert.Equal("Scene4City", SceneManager.history[0]);
    }

    [Fact]
    public void M3_HourlyRewardCountsDownTwoHoursThenPays700()
    {
        MenuManager m = Menu();
        // On a fresh start the two-hour countdown begins at once; the pattern accepts either
        // minute value, and the scheduled notification is 7200 s, which is two hours.
        Assert.Matches("^1:5[89]:59$", m.txtTime.text);
        Assert.False(m.btnTimeReward.interactable);
        Assert.Equal(7200, Notes.Instance.scheduled[0].seconds);

        // Reset gives a second fresh start inside the same test, seeded with a 1000 balance and a
        // countdown with 2 minutes left on today's day.
        Host.Reset();
        PlayerPrefs.SetInt("EarnedVDollar", 1000);
        Countdown(2, (DateTime.Today - DateTime.MinValue).Days);
        m = Menu();
        Assert.False(m.btnTimeReward.interactable);
        // 121 s passes the 2 minutes, so the button opens and the timer text hides.
        Run(121);
        Assert.True(m.btnTimeReward.interactable);
        Assert.True(m.txtOpenHrReward.activeSelf);
        Assert.False(m.txtTime.gameObject.activeSelf);

        // Claiming pays 700 (1000 → 1700) and restarts the countdown with exactly one notification
        // scheduled.
        m.timeRewardMethod();
        Assert.Equal(1700, PlayerPrefs.GetInt("EarnedVDollar"));
        Assert.Equal("1700", m.VDTxt.text);
        Assert.False(m.btnTimeReward.interactable);
        Assert.Single(Notes.Instance.scheduled);
        Frame();
        Assert.Matches("^1:5[89]:59$", m.txtTime.text);
        NoErrors();
    }

    [Fact]
    public void HourlyRewardIsDueOnceItsTimeOrDayHasPassed()
    {
        // Two cases are due: today's day with the due minute one minute past, and day 0 with the
        // due minute an hour ahead. So an earlier stored day makes the reward due whatever the
        // minute.
        foreach (int day in new[] { (DateTime.Today - DateTime.MinValue).Days, 0 })
        {
            Host.Reset();
            Countdown(day == 0 ? 60 : -1, day);
            MenuManager m = Menu();
            Assert.True(m.btnTimeReward.interactable);
            Assert.False(m.txtTime.gameObject.activeSelf);
            Assert.Empty(Notes.Instance.scheduled);
        }
    }

    [Fact]
    public void M4_TenRacesPay700AndResetTheCounter()
    {
        // Ten races open the button. Claiming pays 700 on top of the 5000 default, about a second
        // later, and resets both the counter and the bar to 0.
        PlayerPrefs.SetInt("raceReward", 10);
        MenuManager m = Menu();
        Assert.True(m.btnRaceReward.interactable);
        m.raceReward();
        Run(1);
        Assert.Equal(5700, PlayerPrefs.GetInt("EarnedVDollar"));
        Assert.Equal(0, PlayerPrefs.GetInt("raceReward"));
        Assert.Equal(0f, m.imgRaceReward.fillAmount);
        Assert.False(m.btnRaceReward.interactable);
        NoErrors();
    }

    [Fact]
    public void RaceRewardStaysShutBelowTenRaces()
    {
        // 7 of 10 races shows as a 0.7 fill with the button still shut.
        PlayerPrefs.SetInt("raceReward", 7);
        MenuManager m = Menu();
        Assert.Equal(0.7f, m.imgRaceReward.fillAmount);
        Assert.False(m.btnRaceReward.interactable);
    }

    [Fact]
    public void M5_MenuRefuelFillsTheTankFor700()
    {
        // With half a tank, refuel opens the popup and Escape closes it.
        PlayerPrefs.SetFloat("fuelAmount", 0.5f);
        MenuManager m = Menu();
        m.refuel();
        Assert.True(m.PopFuelBar.activeSelf);
        Key(KeyCode.Escape);
        Assert.False(m.PopFuelBar.activeSelf);
        Assert.Equal(1, m.quit);
        // fillFuel tops the tank up within about 2 s and charges 700 (5000 → 4300). It dims the
        // refill button to alpha 0.5, and with the tank full, refuel opens nothing.
        m.fillFuel();
        Run(2.1f);
        Assert.Equal(1f, m.carFuel.fillAmount);
        Assert.Equal(1f, PlayerPrefs.GetFloat("fuelAmount"));
        Assert.Equal("4300", m.txtVD.text);
        Assert.Equal(0.5f, m.btnRefill.GetComponent<UnityEngine.UI.Image>().color.a);
        m.refuel();
        Assert.False(m.PopFuelBar.activeSelf);
        NoErrors();
    }

    [Fact]
    public void RefuelWithoutEnoughDollarsOnlyWarns()
    {
        PlayerPrefs.SetString("Payout", "true");
        // 699 is one short of the 700 price, so only the warning shows and balance and fuel stay
        // as they were.
        PlayerPrefs.SetInt("EarnedVDollar", 699);
        PlayerPrefs.SetFloat("fuelAmount", 0.5f);
        MenuManager m = Menu();
        m.fillFuel();
        Run(2.1f);
        Assert.True(m.insuffDollar.activeSelf);
        Assert.Equal(699, PlayerPrefs.GetInt("EarnedVDollar"));
        Assert.Equal(0.5f, m.carFuel.fillAmount);
    }

    [Fact]
    public void M6_CityChoiceSavesTheTogglesAndLoadsTheCity()
    {
        MenuManager m = Menu();
        // Cop off saves cop 2 and traffic on saves mod 3. City 2 then loads Scene7City2, city 1
        // loads Scene4City, and the two multiplayer choices load the networked scenes in order.
        m.CopMode.isOn = false;
        m.citySelect(2);
        Assert.True(m.loadingTxt.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("cop"));
        Assert.Equal(3, PlayerPrefs.GetInt("mod"));
        m.citySelect(1);
        m.citySelectMP(1);
        m.citySelectMP(2);
        Assert.Equal(new[] { "Scene7City2", "Scene4City", "networkedScene", "networkedScene2" }, SceneManager.history);
        NoErrors();
    }

    [Fact]
    public void CityTogglesComeBackFromTheirSavedCodes()
    {
        // Saved codes of 2 bring both toggles back off.
        PlayerPrefs.SetInt("cop", 2);
        PlayerPrefs.SetInt("mod", 2);
        MenuManager m = Menu();
        Assert.False(m.CopMode.isOn);
        Assert.False(m.TrafficMod.isOn);
    }

    [Fact]
    public void M7_GooglePlayConnectsAndSubmitsXp()
    {
        // The saved xP of 300 is the score submitted to the leaderboard.
        PlayerPrefs.SetInt("xP", 300);
        MenuManager m = Menu();
        m.showAchievementsUI();
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
        m.SubmitScoreToGoogleLB();
        GooglePlayManager gp = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance;
        Assert.Equal(1, gp.achievementsUIShown);
        Assert.Equal(1, gp.leaderboardsUIShown);
        Assert.Equal(300, gp.scores["YOUR_LEADERBOARD_ID"]);
        NoErrors();
    }
}
