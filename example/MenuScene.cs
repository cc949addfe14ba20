// The menu scene ("Menu"), as its scene file would hold it: the menu's scripts on GameObjects, linked to
// each other, with the garage's ten cars and their data. Art is a blank placeholder.
using UnityEngine;

/// <summary>
/// Builds in the order a scene file loads: each object is created and linked while inactive.
/// SceneBuilder.Wake then fills every public field still null and wakes the objects made by Add.
/// Only after that are the closed panels hidden, because Wake creates any panel no link was set
/// for.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Parallel tables indexed by garage slot 0 to 9. Each holds ten entries, and Build hands all
    /// but CarNames to CarSelection.
    /// </summary>
    public static readonly string[] CarNames = { "Car 1", "Car 2", "Car 3", "Car 4", "Car 5", "Car 6", "Car 7", "Car 8", "Car 9", "Car 10" };
    public static readonly int[] CarPrices = { 0, 3000, 6000, 9000, 12000, 16000, 20000, 25000, 30000, 40000 };
    public static readonly int[] CarXPPrices = { 0, 75, 230, 400, 700, 1050, 1500, 2050, 2650, 3500 };
    public static readonly string[] CarSpeeds = { "120", "140", "150", "160", "170", "180", "190", "200", "220", "240" };
    /// <summary>The unlock flags, slot by slot, as InitialVDollar writes them.</summary>
    public static readonly string[] CarFlags = { "car0", "purchsdSirralog", "car6", "car7", "purchsdCusata", "car11", "purchsdNumati", "car8", "car9", "car10" };

    public static MenuManager Build()
    {
        MenuManager menu = SceneBuilder.Add<MenuManager>("MenuManager");
        CarSelection cars = SceneBuilder.Add<CarSelection>("CarSelection");
        // These links are set before Wake, so Fill finds them already set and leaves them alone.
        menu.carSelection = cars;
        cars.menuManager = menu;
        cars.carList = new GameObject[10];
        cars.customizations = new Customizations[10];
        cars.carBody = new MeshRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            // The name, car_1 to car_10, is what Customizations.chkSelectingCar saves under
            // carChoice.
            GameObject car = new GameObject("car_" + (i + 1));
            // Made with new GameObject rather than SceneBuilder.Add, so Wake does not activate it
            // and every car starts hidden.
            car.SetActive(false);
            cars.customizations[i] = car.AddComponent<Customizations>();
            cars.carBody[i] = car.AddComponent<MeshRenderer>();
            cars.carList[i] = car;
            // Also sets CarSelection's public field of the same name by reflection. CarSelection
            // must therefore declare public fields car_1 to car_10.
            typeof(CarSelection).GetField("car_" + (i + 1)).SetValue(cars, car);
        }
        cars.carPrice = CarPrices;
        cars.carXPPrice = CarXPPrices;
        cars.carSpeed = CarSpeeds;
        // Speed bar fill per slot: 0.5 for slot 0, rising by 0.05 to 1 for slot 9.
        cars.barSpeedVal = new[] { 0.5f, 0.55f, 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 1f };
        cars.carPlayerPrefsName = CarFlags;
        cars.carInfoBar = SceneBuilder.Panel("carInfoBar", cars.transform);
        MoveUI bar = cars.carInfoBar.AddComponent<MoveUI>();
        bar.myRectT = (RectTransform)cars.carInfoBar.transform;
        bar.startPost = new Vector2(-600, 0);
        bar.animTime = 0.5f;

        InitialVDollar first = SceneBuilder.Add<InitialVDollar>("InitialVDollar");
        first.menuManager = menu;
        first.carSelection = cars;
        Setting setting = SceneBuilder.Add<Setting>("Setting");
        setting.menuManager = menu;
        PlayGame play = SceneBuilder.Add<PlayGame>("PlayGame");
        play.manager = menu;
        play.btnPlay = SceneBuilder.Panel("btnPlay", play.transform);
        MoveUIAnimation slide = play.btnPlay.AddComponent<MoveUIAnimation>();
        slide.myRectT = (RectTransform)play.btnPlay.transform;
        slide.startPost = new Vector2(0, -300);
        slide.animTime = 0.5f;
        FBTwitterGP social = SceneBuilder.Add<FBTwitterGP>("FBTwitterGP");
        UnlockAllCar offer = SceneBuilder.Add<UnlockAllCar>("UnlockAllCar");
        // The shop's state machine, with the int variable its purchase buttons write.
        PlaymakerHandler shop = SceneBuilder.Add<PlaymakerHandler>("PlaymakerHandler");
        shop.shopFsm = SceneBuilder.Add<PlayMakerFSM>("Shop");
        shop.shopFsm.FsmVariables.GetFsmInt("purchaseChk");
        SceneBuilder.Add<adsshow>("adsshow");
        // Before this call, drpLanguage and the panels hidden below may still be null; afterwards
        // Fill has given each one an object.
        SceneBuilder.Wake();
        // The language list's On Value Changed event asks to change the language.
        setting.drpLanguage.onValueChanged.AddListener(i => setting.changeLang());
        // The panels and pop-ups the scene file leaves closed.
        foreach (GameObject p in new[] { menu.Garage, menu.BlockSetting, menu.BlockFree, menu.BlockLA, menu.BlockSimulator, menu.BlockInApp,
            menu.stuntPark, menu.areYouSure, menu.PopFuelBar, menu.insuffDollar, menu.loadingTxt, menu.popTimeReward,
            menu.txtOpenHrReward, menu.loadingMPTxt, cars.popCongratulation, cars.PopInsufficient, cars.popUnlock, cars.popInsufficent,
            setting.goChangeLang, play.LoadingCanvas, social.dialog.gameObject, offer.WrongIdGO, offer.AllCarUnlock })
            p.SetActive(false);
        // Program's sceneLoaded handler ignores this value when it rebuilds on a reload.
        return menu;
    }
}
