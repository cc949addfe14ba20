/*
 * Checks the menu's garage and settings. Tests use the CarSelection that MenuScene builds, a
 * 15-car CarSelectGarage made by Garage15, the XP car slot that writes carpp and carChoice, and
 * the full and short settings panels. Each test seeds PlayerPrefs first: cash in EarnedVDollar,
 * xP, distance in CarKM and the saved car. It then builds the scene and calls the public button
 * methods or presses Escape. Asserts read UI texts, active panels and the saved keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : SceneTest
{
    static int Int(string key) { return PlayerPrefs.GetInt(key); }

    /// <summary>Picks a car and lets the info bar slide out, refresh and start back in.</summary>
    static void Show(CarSelection cars, int no)
    {
        cars.carSelectionBtn(no);
        // 0.6 s covers the info bar's slide; M8 sees it still off to the left at 0.4 s and the
        // speed text changing between 0.4 and 0.6 s.
        Run(0.6f);
    }

    /// <summary>The 15-car garage's scene: car i costs 1000·i V$ or 10·i km, its speed is 100+10·i; the
    /// menu's own CarSelection is off and lends the menu the garage's cars.</summary>
    static CarSelectGarage Garage15()
    {
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.carSelection = Add<CarSelection>("CarSelection");
        // The menu's own selector is off but shares the garage's car array, so both look at the
        // same objects.
        menu.carSelection.enabled = false;
        menu.carSelection.menuManager = menu;
        CarSelectGarage g = Add<CarSelectGarage>("CarSelectGarage");
        g.menuManager = menu;
        g.carList = menu.carSelection.carList = new GameObject[15];
        g.carPrice = new int[15];
        g.carSpeed = new string[15];
        g.barSpeedVal = new float[15];
        g.BuyCarKm = new float[15];
        // Car i costs 1000·i V$ or 10·i km, so from 5000 V$ car index 4 leaves 1000, as M10
        // expects.
        for (int i = 0; i < 15; i++)
        {
            g.carList[i] = new GameObject("car" + i);
            g.carList[i].SetActive(false);
            g.carPrice[i] = 1000 * i;
            g.carSpeed[i] = (100 + 10 * i).ToString();
            g.BuyCarKm[i] = 10 * i;
        }
        g.carInfoBar = SceneBuilder.Panel("carInfoBar", g.transform);
        g.carInfoBar.AddComponent<MoveUI>();
        SceneBuilder.Wake();
        Frame();
        return g;
    }

    [Fact]
    public void M8_GarageBrowsesWithTheSlidingBarUnlocksAndKeepsTheOwnedCar()
    {
        MenuManager menu = MenuScene.Build();
        CarSelection cars = menu.carSelection;
        Frame();
        menu.GarageInit();
        // From the first car, prev wraps to the last, Car 10 at index 9, and next wraps back to
        // index 0.
        cars.prevCar();
        Assert.Equal("Car 10", cars.carName.text);
        Assert.True(cars.carList[9].activeSelf);
        cars.nextCar();
        Assert.True(cars.carList[0].activeSelf);
        // Index 1 is Car 2: at 0.4 s the bar is mid-slide and still shows 120; by 0.6 s it shows
        // speed 140, price 3000 and XP price 75 with the unlock bar up.
        cars.carSelectionBtn(1);
        RectTransform bar = (RectTransform)cars.carInfoBar.transform;
        Run(0.4f);
        Assert.True(bar.anchoredPosition.x < -100);
        Assert.Equal("120", cars.txtCarSpeed.text);
        Run(0.2f);
        Assert.Equal("140", cars.txtCarSpeed.text);
        Assert.Equal("3000", cars.carPriceTxt.text);
        Assert.Equal("75", cars.carXPPriceTxt.text);
        Assert.True(cars.carUnlockBar.activeSelf);
        Run(0.5f);
        Assert.Equal(Vector2.zero, bar.anchoredPosition);

        // Unlocking leaves 2000 V$, records purchsdSirralog and hides the bar; Escape then saves
        // Car 2 as the choice and returns to the menu.
        cars.carUnlock();
        Assert.Equal(2000, Int("EarnedVDollar"));
        Assert.Equal(1, Int("purchsdSirralog"));
        Assert.False(cars.carUnlockBar.activeSelf);
        Key(KeyCode.Escape);
        Assert.Equal(1, Int("SelectedCar"));
        Assert.Equal("Car 2", PlayerPrefs.GetString("SelectedCarName"));
        Assert.True(menu.Menu.activeSelf);
        Assert.False(menu.Garage.activeSelf);
        NoErrors();
    }

    [Fact]
    public void GarageUnlocksByXPOrPurchaseChargesOnlyWithEnoughCashAndFallsBackFromALockedCar()
    {
        // Starts with 400 xP, purchsdNumati bought and Car 4 at index 3 saved, whose speed 160
        // shows on the first frame.
        PlayerPrefs.SetInt("xP", 400);
        PlayerPrefs.SetInt("purchsdNumati", 1);
        PlayerPrefs.SetInt("SelectedCar", 3);
        PlayerPrefs.SetString("SelectedCarName", "Car 4");
        MenuManager menu = MenuScene.Build();
        CarSelection cars = menu.carSelection;
        Frame();
        Assert.Equal("160", cars.txtCarSpeed.text);
        menu.GarageInit();
        Show(cars, 3);
        Assert.False(cars.carUnlockBar.activeSelf);
        Assert.Equal(1, Int("car7"));
        Show(cars, 6);
        Assert.False(cars.carUnlockBar.activeSelf);
        Show(cars, 4);
        Assert.True(cars.carUnlockBar.activeSelf);
        Assert.Equal("300", cars.carXPPriceTxt.text);

        // Both unlock and buy are refused here and the 5000 balance stays. With exactly 12000 the
        // buy spends it all, records purchsdCusata and shows congratulations.
        cars.carUnlock();
        Assert.True(cars.popInsufficent.activeSelf);
        cars.carBuy();
        Assert.True(cars.PopInsufficient.activeSelf);
        Assert.Equal(5000, Int("EarnedVDollar"));
        PlayerPrefs.SetInt("EarnedVDollar", 12000);
        cars.carBuy();
        Assert.Equal(0, Int("EarnedVDollar"));
        Assert.Equal("0", menu.txtVD.text);
        Assert.Equal(1, Int("purchsdCusata"));
        Assert.True(cars.popCongratulation.activeSelf);

        // Escape while an unowned index 5 is showing falls back to the saved Car 4 at index 3.
        Show(cars, 5);
        Key(KeyCode.Escape);
        Assert.Equal(3, Int("SelectedCar"));
        Assert.Equal("Car 4", cars.carName.text);
        Assert.False(cars.carList[5].activeSelf);
        Assert.True(cars.carList[3].activeSelf);
        NoErrors();
    }

    [Fact]
    public void M9_CarSlotOpensByXPAndBecomesTheChoice()
    {
        // With 230 xP, choosing slot 3 opens it: carpp becomes 3 and carChoice car_7.
        PlayerPrefs.SetInt("xP", 230);
        MenuScene.Build();
        PlayerPrefs.SetInt("carSelect", 3);
        Frame();
        Assert.Equal(3, Int("carpp"));
        Assert.Equal("car_7", PlayerPrefs.GetString("carChoice"));
        NoErrors();
    }

    [Fact]
    public void CarSlotStaysShutBelowItsXPUntilBoughtAndIgnoresOtherValues()
    {
        // 74 xP does not open slot 2, so carpp stays 0 and carChoice car_1 until purchsdSirralog
        // marks it bought.
        PlayerPrefs.SetInt("xP", 74);
        MenuScene.Build();
        PlayerPrefs.SetInt("carSelect", 2);
        Frame();
        Assert.Equal(0, Int("carpp"));
        Assert.Equal("car_1", PlayerPrefs.GetString("carChoice"));
        PlayerPrefs.SetInt("purchsdSirralog", 1);
        Frame();
        Assert.Equal(2, Int("carpp"));
        Assert.Equal("car_5", PlayerPrefs.GetString("carChoice"));
        // A carSelect of 11 is not handled, so a carpp reset to 0 stays 0.
        PlayerPrefs.SetInt("carSelect", 11);
        PlayerPrefs.SetInt("carpp", 0);
        Frame();
        Assert.Equal(0, Int("carpp"));
        NoErrors();
    }

    [Fact]
    public void M10_Garage15ShowsTheSavedCarAndUnlocksByDistanceOrCash()
    {
        // Saved index 2, owned through Car3, shows speed 120 (100 + 10·2) and distance price 20
        // (10·2) with no unlock bar; CarKM 35 prints with two decimals.
        PlayerPrefs.SetInt("SelectedCar", 2);
        PlayerPrefs.SetString("SelectedCarName", "Car 3");
        PlayerPrefs.SetInt("Car3", 1);
        PlayerPrefs.SetInt("EarnedVDollar", 5000);
        PlayerPrefs.SetFloat("CarKM", 35f);
        CarSelectGarage g = Garage15();
        Assert.Equal("120", g.txtCarSpeed.text);
        Assert.Equal("20", g.BuyCarkmTxt.text);
        Assert.False(g.carUnlockBar.activeSelf);
        Assert.Equal("35.00", g.TotalKM.text);

        // Index 3 needs 30 km, within 35, so check_carUnlock sets Car4. Index 4 needs 40 km, so it
        // stays locked until carUnlock pays 4000 of the 5000.
        g.nextCar();
        Run(0.6f);
        Assert.True(g.carUnlockBar.activeSelf);
        g.check_carUnlock();
        Assert.Equal(1, Int("Car4"));
        Assert.False(g.carUnlockBar.activeSelf);
        g.nextCar();
        Run(0.6f);
        g.check_carUnlock();
        Assert.Equal(0, Int("Car5"));
        g.carUnlock();
        Assert.Equal(1000, Int("EarnedVDollar"));
        Assert.Equal(1, Int("Car5"));
        Assert.Equal("1000", g.txtMoney.text);
        // Going back keeps the last shown car, now owned, as the saved choice.
        g.carGarageBack();
        Assert.Equal(4, Int("SelectedCar"));
        Assert.Equal("Car 5", PlayerPrefs.GetString("SelectedCarName"));
        NoErrors();
    }

    [Fact]
    public void Garage15WantsMoreThanTheDistanceAndTheFullPriceAndFallsBackFromALockedCar()
    {
        PlayerPrefs.SetInt("EarnedVDollar", 999);
        PlayerPrefs.SetFloat("CarKM", 10f);
        CarSelectGarage g = Garage15();
        // From here the menu holds a separate list of new objects, so the fallback below is read
        // from the garage's own list.
        g.menuManager.carSelection.carList = System.Array.ConvertAll(g.carList, c => new GameObject());
        // Index 1 needs 10 km or 1000 V$. Exactly 10 km and 999 V$ unlock nothing, so reaching the
        // distance is not enough and the price must be paid in full.
        g.nextCar();
        g.nextCar();
        g.carSelectionBtn(1);
        g.carUnlock();
        Run(0.6f);
        g.check_carUnlock();
        Assert.Equal(0, Int("Car2"));
        Assert.True(g.carUnlockBar.activeSelf);
        g.carUnlock();
        Assert.True(g.popInsufficent.activeSelf);
        Assert.Equal(999, Int("EarnedVDollar"));
        // Backing out of the locked car restores index 0, Car 1.
        g.carGarageBack();
        Assert.Equal(0, Int("SelectedCar"));
        Assert.Equal("Car 1", g.carName.text);
        Assert.False(g.carList[1].activeSelf);
        Assert.True(g.carList[0].activeSelf);
        NoErrors();
    }

    /// <summary>The menu's Setting.</summary>
    static Setting MenuSetting()
    {
        MenuScene.Build();
        return Object.FindObjectOfType<Setting>();
    }

    [Fact]
    public void M11_SettingSavesVolumesControlNameAndChangesLanguage()
    {
        Setting s = MenuSetting();
        Frame();
        // The music volume is also applied to AudioListener.volume; the sound volume is saved but
        // leaves it at 0.3.
        s.sliderVolumeMusic.value = 0.3f;
        s.musicSave();
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVol"));
        Assert.Equal(0.3f, AudioListener.volume);
        s.sliderVolumeSound.value = 0.7f;
        s.soundSave();
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("SoundVol"));
        Assert.Equal(0.3f, AudioListener.volume);
        // Tilt saves Controller 2, gives the tilt image its bordered sprite and the steer image
        // its plain one.
        s.typeTilt();
        Assert.Equal(2, Int("Controller"));
        Assert.Same(s.sprTiltBorder, s.imgTilt.sprite);
        Assert.Same(s.sprSteer, s.imgSteer.sprite);
        s.inputName.text = "Ann";
        s.saveName();
        Assert.Equal("Ann", PlayerPrefs.GetString("uname"));

        // Changing the dropdown opens the language prompt and sets the menu's quit to 9;
        // cancelling restores value 0, closes the prompt and sets quit to 3.
        s.drpLanguage.value = 2;
        Assert.True(s.goChangeLang.activeSelf);
        Assert.Equal(9, s.menuManager.quit);
        s.cancelLang();
        Assert.Equal(0, s.drpLanguage.value);
        Assert.False(s.goChangeLang.activeSelf);
        Assert.Equal(3, s.menuManager.quit);
        s.drpLanguage.value = 1;
        // Confirming saves Language 1 and loads Menu after a frame; the two link calls open a
        // privacy page and a Play store page, in that order.
        s.changeLangConfirm();
        s.privacyUrl();
        s.appLinkCarSimulator();
        Frame();
        Assert.Equal(1, Int("Language"));
        Assert.Equal(new[] { "Menu" }, SceneManager.history);
        Assert.Contains("privacy", Application.openedURLs[0]);
        Assert.Contains("play.google.com", Application.openedURLs[1]);
        NoErrors();
    }

    [Fact]
    public void SettingRestoresOnStartWithoutTakingTheRestoredLanguageAsAChange()
    {
        // Saved values are applied on start, and the restored language must not open the change
        // prompt, though a later change does.
        PlayerPrefs.SetFloat("MusicVol", 0.2f);
        PlayerPrefs.SetFloat("SoundVol", 0.4f);
        PlayerPrefs.SetString("control", "slider");
        PlayerPrefs.SetString("uname", "Ann");
        PlayerPrefs.SetInt("Language", 2);
        PlayerPrefs.SetInt("Controller", 1);
        Setting s = MenuSetting();
        Frame();
        Assert.Equal(0.2f, s.sliderVolumeMusic.value);
        Assert.Equal("Ann", s.inputName.text);
        Assert.Equal(2, s.drpLanguage.value);
        Assert.Same(s.sprSliderBorder, s.imgSlider.sprite);
        Assert.False(s.goChangeLang.activeSelf);
        s.drpLanguage.value = 0;
        Assert.True(s.goChangeLang.activeSelf);
        NoErrors();
    }

    static Settings ShortSettings()
    {
        Settings s = Add<Settings>("Settings");
        SceneBuilder.Wake();
        Frame();
        return s;
    }

    [Fact]
    public void M12_ShortSettingsRestoreVolumesAndControlOnTheNextStart()
    {
        PlayerPrefs.SetString("uname", "Ann");
        Settings s = ShortSettings();
        // With nothing saved the music slider starts at 0.5.
        Assert.Equal(0.5f, s.sliderVolumeMusic.value);
        s.sliderVolumeMusic.value = 0.2f;
        s.musicSave();
        s.sliderVolumeSound.value = 0.8f;
        s.soundSave();
        Assert.Equal(0.2f, AudioListener.volume);
        s.typeTilt();
        // After Host.Reset a new Settings restores 0.2, 0.8 and the tilt choice from the saved
        // keys.
        Host.Reset();
        s = ShortSettings();
        Assert.Equal(0.2f, s.sliderVolumeMusic.value);
        Assert.Equal(0.8f, s.sliderVolumeSound.value);
        Assert.Same(s.sprTiltBorder, s.imgTilt.sprite);
        Assert.Equal(2, Int("Controller"));
        NoErrors();
    }
}
