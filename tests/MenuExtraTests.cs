/*
 * Exercises the menu-side scripts one at a time against the test host: each test builds the menu
 * or a few components, runs frames or game time, then reads back PlayerPrefs, UI state, ad
 * counters, opened URLs and the scene history. Menu<T>, Map, Score and Lobby build the shared
 * fixtures, and Click drives a mouse press. Every test starts from the reset host and empty
 * PlayerPrefs set up by the SceneTest constructor. So any value read here comes from the test's
 * own Set calls or from defaults the menu writes on its first frame, such as the 5000 balance.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuExtraTests : SceneTest
{
    /// <summary>The menu scene, and the script of type T in it.</summary>
    static T Menu<T>() where T : Component
    {
        MenuScene.Build();
        // One frame runs after building so the scene's startup code has run before the test
        // inspects the returned script.
        Frame();
        // FindObjectOfType returns the first match, or null if the built menu holds no component
        // of type T.
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void M13_PlayTurnsToDriveThenSavesTheModes()
    {
        PlayGame play = Menu<PlayGame>();
        // Turning the cop toggle off and running a frame recolours it yellow, while the still-on
        // traffic toggle stays green.
        play.toggleCop.isOn = false;
        Frame();
        Assert.Equal(Color.yellow, play.toggleCop.GetComponent<Image>().color);
        Assert.Equal(Color.green, play.toggleTraffic.GetComponent<Image>().color);
        // First press: after about 0.6 s the label reads Drive, the back button shows backSprite
        // and the manager's quit code becomes 2.
        play.Drive();
        Run(0.6f);
        Assert.Equal("Drive", play.txtPlay.text);
        Assert.Same(play.backSprite, play.imgBackClose.sprite);
        Assert.Equal(2, play.manager.quit);
        // Second press saves the modes: cop off is stored as 2, traffic on as 3 and checkpoint on
        // as 1. It then hides the toggles and shows the loading canvas.
        play.Drive();
        Assert.Equal(2, PlayerPrefs.GetInt("cop"));
        Assert.Equal(3, PlayerPrefs.GetInt("mod"));
        Assert.Equal(1, PlayerPrefs.GetInt("checkPoint"));
        Assert.False(play.toggleCop.gameObject.activeSelf);
        Assert.True(play.LoadingCanvas.activeSelf);
        NoErrors();
    }

    [Fact]
    public void PlayGame_OffModesSaveTheirOffCodesAndAThirdPressDoesNothing()
    {
        PlayGame play = Menu<PlayGame>();
        play.toggleTraffic.isOn = false;
        play.toggleCheckpoint.isOn = false;
        Frame();
        // The two presses run back to back with no game time between them, unlike the 0.6 s wait
        // in the test above.
        play.Drive();
        play.Drive();
        // Off codes: cop on gives 1, traffic off gives 2 and checkpoint off gives 2, against the
        // on codes 2, 3 and 1 saved in the test above.
        Assert.Equal(1, PlayerPrefs.GetInt("cop"));
        Assert.Equal(2, PlayerPrefs.GetInt("mod"));
        Assert.Equal(2, PlayerPrefs.GetInt("checkPoint"));
        // Once the modes are saved, switching traffic back on and pressing a third time leaves mod
        // at its off code 2.
        play.toggleTraffic.isOn = true;
        play.Drive();
        Assert.Equal(2, PlayerPrefs.GetInt("mod"));
    }

    [Fact]
    public void M14_SocialPressCredits2000After10SecondsOnce()
    {
        FBTwitterGP social = Menu<FBTwitterGP>();
        // The page opens at once, but the reward lands only after 10 s: at 9.9 s the balance is
        // still the 5000 default, and at 10.1 s it is 5000 + 2000 = 7000.
        social.FBLike();
        Assert.Contains("https://www.facebook.com/examplestudio/", Application.openedURLs);
        Run(9.9f);
        Assert.Equal(5000, PlayerPrefs.GetInt("EarnedVDollar"));
        Run(0.2f);
        Assert.Equal("7000", social.currentVDT.text);
        Assert.Equal("Congradulations 2000V$ accredited", social.dialog.text);
        Assert.True(social.dialog.gameObject.activeSelf);
        // The dialog hides itself about 5 s after it appears.
        Run(5.1f);
        Assert.False(social.dialog.gameObject.activeSelf);
        // A second like only shows the already-liked message; after another 5 s the balance is
        // still 7000, so nothing more was paid.
        social.FBLike();
        Assert.Equal("You Have Already Liked Us", social.dialog.text);
        Assert.True(social.dialog.gameObject.activeSelf);
        Run(5.1f);
        Assert.False(social.dialog.gameObject.activeSelf);
        Assert.Equal(7000, PlayerPrefs.GetInt("EarnedVDollar"));
    }

    [Fact]
    public void M15_UnlockOfferRefusesAWrongIdAndDownloadPays()
    {
        UnlockAllCar offer = Menu<UnlockAllCar>();
        // This id is rejected: the wrong-id panel shows and no AllUnlock key is written.
        offer.PlayerId.text = "12345";
        offer.UnlockAllNow();
        Assert.True(offer.WrongIdGO.activeSelf);
        Assert.False(PlayerPrefs.HasKey("AllUnlock"));
        offer.CloseWrongId();
        offer.ClosePopUnlockCar();
        offer.CloseAllCarUnlock();
        Assert.False(offer.WrongIdGO.activeSelf || offer.OpenCarUnlockUI.activeSelf || offer.AllCarUnlock.activeSelf);
        // Download pays at once, with no wait: 5000 + 2000 = 7000.
        offer.DownLoad();
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.racingcombat", Application.openedURLs);
        Assert.Equal(7000, PlayerPrefs.GetInt("EarnedVDollar"));
    }

    [Fact]
    public void M16_ShopButtonsSetPurchaseChk()
    {
        PlaymakerHandler shop = Menu<PlaymakerHandler>();
        // The FsmInt is fetched once and read after each call, so each button must write that same
        // variable: 1.99 gives 1, 2.99 gives 2, 3.99 gives 3, 4.99 gives 4 and 11.99 gives 5.
        FsmInt chk = shop.shopFsm.FsmVariables.FindFsmInt("purchaseChk");
        shop.Purchase1_99();
        Assert.Equal(1, chk.Value);
        shop.Purchase2_99();
        Assert.Equal(2, chk.Value);
        shop.Purchase3_99();
        Assert.Equal(3, chk.Value);
        shop.Purchase4_99();
        Assert.Equal(4, chk.Value);
        shop.Purchase11_99();
        Assert.Equal(5, chk.Value);
    }

    [Fact]
    public void M17_AdsLoadThenShow()
    {
        adsshow ads = Menu<adsshow>();
        // The first show comes before LoadAds. After loading, both ad kinds report ready, and the
        // final totals are 2 interstitials and 1 rewarded video.
        ads.show_i_Ads();
        ads.LoadAds();
        Assert.True(AppLovin.IsIncentInterstitialReady() && AppLovin.HasPreloadedInterstitial());
        ads.show_i_Ads();
        ads.show_V_Ads();
        Assert.Equal(2, AppLovin.interstitialsShown);
        Assert.Equal(1, AppLovin.rewardedShown);
    }

    [Fact]
    public void M21_SceneLoaderAddsSceneMngAndHidesLoadingAfter08s()
    {
        // Volume starts at 0 so the later check shows the loader itself sets it back to 1.
        AudioListener.volume = 0;
        SceneManagerDemo demo = Add<SceneManagerDemo>("SceneManager");
        SceneBuilder.Wake();
        Frame();
        // Scene_mng is loaded alongside Menu, which stays the active scene.
        Assert.True(SceneManager.GetSceneByName("Scene_mng").isLoaded);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        demo.Loadingimg.SetActive(true);
        // The loading image must still be up at 0.7 s and gone by 0.8 s, the point at which
        // Isloaded turns true.
        Run(0.7f);
        Assert.False(demo.Isloaded);
        Run(0.1f);
        Assert.True(demo.Isloaded);
        Assert.False(demo.Loadingimg.activeSelf);
        Assert.Equal(1f, AudioListener.volume);
        NoErrors();
    }

    [Fact]
    public void SceneLoader_LoadsOnlyWhatIsNotLoadedAndUnloads()
    {
        SceneManagerDemo demo = Add<SceneManagerDemo>("SceneManager");
        SceneBuilder.Wake();
        Frame();
        // Scene_mng is already loaded after Wake, so this Load adds no entry and the history keeps
        // its single load.
        demo.Load("Scene_mng");
        Frame();
        Assert.Single(SceneManager.history);
        demo.Unload("Scene_mng");
        Assert.False(SceneManager.GetSceneByName("Scene_mng").isLoaded);
        // After Unload the same name loads again.
        demo.Load("Scene_mng");
        Frame();
        Assert.True(SceneManager.GetSceneByName("Scene_mng").isLoaded);
    }

    /// <summary>The 3D map: a camera at the origin looking along z, Btn_City1 ahead (screen centre) and
    /// Btn_City2 to the right (x 960 on the 1280 screen).</summary>
    static void Map()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        new GameObject("Btn_City1").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 10);
        // With the default 60° vertical field of view on a 1280 by 720 screen, half the view width
        // at depth 10 is 10·tan30°·1280/720 ≈ 10.26. So x 5.13 sits about halfway out, at 640 +
        // 0.5·640 ≈ 960.
        new GameObject("Btn_City2").AddComponent<BoxCollider>().transform.position = new Vector3(5.13f, 0, 10);
        Add<Btn2Press3AMaps>("Maps");
        Add<BtnPress6BuyVD>("BuyVD");
        SceneBuilder.Wake();
        Frame();
    }

    static void Click(float x)
    {
        // y 360 is the screen's vertical middle, so x 640 hits Btn_City1, x 960 hits Btn_City2 and
        // x 100 hits nothing.
        Input.Click(0, new Vector3(x, 360));
        Frame();
    }

    [Fact]
    public void M22_MapClickSavesTheCityAndRatingIsSaved()
    {
        // spORmp 1 makes a city click save spcity, and rated 2 lets the rating prompt appear when
        // the map opens.
        PlayerPrefs.SetInt("spORmp", 1);
        PlayerPrefs.SetInt("rated", 2);
        Map();
        // Answering YES and then RATED leaves rated at 1.
        AndroidPopUp.Last.Answer(AndroidDialogResult.YES);
        AndroidPopUp.Last.Answer(AndroidDialogResult.RATED);
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        // Clicking the second city saves spcity 2 and opens the showroom.
        Click(960);
        Assert.Equal(2, PlayerPrefs.GetInt("spcity"));
        Assert.Equal("Scene3Showroom", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void Map_CityGoesByModeAndOtherClicksLoadNothing()
    {
        Map();
        // With spORmp unset (read as 0), a click on the first city loads nothing, and a miss at x
        // 100 loads nothing in mode 2 either, so the history is still empty.
        Click(640);
        Click(100);
        PlayerPrefs.SetInt("spORmp", 2);
        Click(100);
        Assert.Empty(SceneManager.history);
        // In mode 2 the same click saves mpcity 1, writes no spcity and opens the showroom.
        Click(640);
        Assert.Equal(1, PlayerPrefs.GetInt("mpcity"));
        Assert.False(PlayerPrefs.HasKey("spcity"));
        Assert.Equal("Scene3Showroom", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Map_RatingPromptEveryFifthVisitWhileUnrated()
    {
        // With rated 2, citylover 3 brings no prompt, while citylover 10 does.
        PlayerPrefs.SetInt("rated", 2);
        PlayerPrefs.SetInt("citylover", 3);
        Map();
        Assert.Null(AndroidPopUp.Last);
        PlayerPrefs.SetInt("citylover", 10);
        Map();
        // Answering NO stores rated 3, and a later visit then shows no prompt.
        AndroidPopUp.Last.Answer(AndroidDialogResult.NO);
        Assert.Equal(3, PlayerPrefs.GetInt("rated"));
        // Last is cleared by hand so the final Null check sees only a prompt raised by the third
        // Map.
        AndroidPopUp.Last = null;
        Map();
        Assert.Null(AndroidPopUp.Last);
    }

    [Fact]
    public void M23_StartUpFlagsStoreAndScreen()
    {
        // OppoMsg starts at 4 so the test shows that startup resets it to 0.
        PlayerPrefs.SetInt("OppoMsg", 4);
        Add<SetStoreValue>("Store");
        Add<ScreenAlwaysOn>("Screen");
        SceneBuilder.Wake();
        Frame();
        Assert.Equal("Google", PlayerPrefs.GetString("store"));
        Assert.Equal(0, PlayerPrefs.GetInt("OppoMsg"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    static Text Score()
    {
        // The Text is added before Wake, so it is already on the object when BestScore starts.
        Text text = Add<BestScore>("Score").gameObject.AddComponent<Text>();
        SceneBuilder.Wake();
        return text;
    }

    [Fact]
    public void M24_BetterScoreShownSavedAndSubmitted()
    {
        // Current 120 beats best 80, so 120 is shown and saved. A later current 50 changes
        // nothing, the label still shows the best 120, and 120 is also the value left in the
        // global scoreToSbmt.
        PlayerPrefs.SetInt("bestscore", 80);
        PlayerPrefs.SetInt("currentscore", 120);
        Assert.Equal("SCORE : 120", Score().text);
        Assert.Equal(120, PlayerPrefs.GetInt("bestscore"));
        PlayerPrefs.SetInt("currentscore", 50);
        Assert.Equal("SCORE : 120", Score().text);
        Assert.Equal(120, PlayerPrefs.GetInt("bestscore"));
        Assert.Equal(120, FsmVariables.GlobalVariables.GetFsmInt("scoreToSbmt").Value);
    }

    /// <summary>A lobby, as each player's copy of the networked object holds it.</summary>
    static TNManagerConnection Lobby()
    {
        TNObject tno = Add<TNObject>("Lobby");
        // Every lobby built here gets id 7.
        tno.id = 7;
        TNManagerConnection lobby = tno.gameObject.AddComponent<TNManagerConnection>();
        tno.gameObject.AddComponent<SelfRename>();
        // Ten distinctly named sprites let the chosen car be checked by identity: Car 3 must map
        // to sprCars[3].
        lobby.sprCars = new Sprite[10];
        for (int i = 0; i < 10; i++) lobby.sprCars[i] = new Sprite { name = "car" + i };
        return lobby;
    }

    [Fact]
    public void M25_LobbyWaitsThenShowsBothCarsAndRacesAndTheCarSpins()
    {
        PlayerPrefs.SetString("SelectedCarName", "Car 3");
        TNManagerConnection me = Lobby(), other = Lobby();
        MoveSpinObject car = Add<MoveSpinObject>("ShowroomCar");
        SceneBuilder.Wake();
        // Both panels start hidden, so the first frame shows that the lobby itself turns loading
        // on while only one player is present.
        me.uiLoading.SetActive(false);
        me.multiRace.SetActive(false);
        Frame();
        Assert.True(me.uiLoading.activeSelf);
        Assert.Same(me.sprCars[3], me.imgPlayer1Car.sprite);
        // A second player ends the wait: loading and quick match hide, and the other copy shows
        // car 3 as player 2.
        TNManager.players.Add(new TNet.Player());
        Frame();
        Assert.False(me.uiLoading.activeSelf || me.btnQuickMatch.gameObject.activeSelf);
        Assert.Same(other.sprCars[3], other.imgPlayer2Car.sprite);
        // The race opens about 3 s after the match: not yet at 2.9 s, open at 3.1 s, with the menu
        // canvas disabled.
        Run(2.9f);
        Assert.False(me.multiRace.activeSelf);
        Run(0.2f);
        Assert.True(me.multiRace.activeSelf && me.canvasRace.gameObject.activeSelf);
        Assert.False(me.canvas.enabled);

        // A drag of (100, 50) leaves the car at yaw 310.
        car.gameObject.SendMessage("OnDrag", new Vector2(100, 50));
        Assert.Equal(310f, car.transform.eulerAngles.y, 3);
        // Holding up for 1 s leaves the car at height 1.5; holding down for 0.5 s then brings it
        // to 1, a drop of 0.5 in 0.5 s.
        Input.Press(KeyCode.UpArrow);
        Run(1);
        Assert.Equal(1.5f, car.transform.position.y, 3);
        Input.Release(KeyCode.UpArrow);
        Input.Press(KeyCode.DownArrow);
        Run(0.5f);
        Assert.Equal(1f, car.transform.position.y, 3);
        NoErrors();
    }
}
