/*
 * Scenario tests for the city driving scripts: each builds a small scene from bare GameObjects,
 * sets PlayerPrefs as a saved game would, wakes the scene, then drives it with triggers, key
 * presses and run time before asserting on positions, PlayerPrefs and UI text. The helpers build
 * on each other: Car makes a tagged car prefab, Rig puts fifteen of them on a camera controller,
 * and City adds a checkpoint timer, a fuel bar and a chain of three checkpoints on top of Rig.
 * Triggers are delivered by SendMessage with a collider whose name says what touched them,
 * MainBody standing for the player. Each test ends with NoErrors.
 */
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CityDrivingTests : SceneTest
{
    /// <summary>
    /// FreeDrive is where C1 expects the saved car with checkPoint mode 2; CpStart is where cars
    /// spawn with no mode saved, and City lays its checkpoints out from it along z.
    /// </summary>
    static readonly Vector3 FreeDrive = new Vector3(-72.8f, 0.484f, 687.99f), CpStart = new Vector3(28.9f, 0.484f, 16.43f);

    /// <summary>
    /// Positions come out of matrix and quaternion maths with float rounding, so they are compared
    /// within 0.01 units.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got); }

    /// <summary>What touches a trigger: the player's body, or another collider.</summary>
    static Collider Body(string name = "MainBody") { return new GameObject(name).AddComponent<BoxCollider>(); }

    /// <summary>Plays the pickups' particles and sound.</summary>
    static GameObject Fx() { return new GameObject("fx", typeof(ParticleSystem), typeof(AudioSource)); }

    /// <summary>A car prefab, tagged with its name; cop chase and customising off, as the prefab holds them.</summary>
    static GameObject Car(string name)
    {
        GameObject car = new GameObject(name, typeof(Rigidbody), typeof(RigidbodyPause), typeof(TrafficCarsActive),
            typeof(HitAndRun), typeof(Customizations), typeof(DisableOpponent));
        // The tag carries the prefab's name so a test can tell which car was spawned even after it
        // was renamed, as C2 does with the car found as myplayer.
        car.tag = name;
        car.GetComponent<HitAndRun>().enabled = false;
        car.GetComponent<Customizations>().enabled = false;
        return car;
    }

    /// <summary>The city's camera rig with its 15 cars, asleep until Wake.</summary>
    static VehicleCameraController Rig()
    {
        VehicleCameraController cam = Add<VehicleCameraController>("Camera");
        // Fifteen cars cover the saved SelectedCar values 0 to 14 that the spawn test walks
        // through; the target starts on Car0 and is expected to move to the saved car on waking.
        cam.AllCar = new GameObject[15];
        for (int i = 0; i < 15; i++) cam.AllCar[i] = Car("Car" + i);
        cam.target = cam.AllCar[0].transform;
        return cam;
    }

    /// <summary>A checkpoint city after its first frame: the rig, fuel bar, timer and three checkpoints
    /// 40, 80 and 120 ahead of the checkpoint start, the first one active.</summary>
    static CheckPoint[] City(out CheckpointTimer timer)
    {
        Rig();
        timer = Add<CheckpointTimer>("CheckpointTimer");
        Add<VehicleFuelBar>("FuelBar").gameObject.AddComponent<Image>();
        CheckPoint[] cps = new CheckPoint[3];
        GameObject[] objs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cps[i] = Add<CheckPoint>("CP" + i);
            // Checkpoint i sits 40 × (i + 1) ahead of CpStart on z: CP0, CP1 and CP2 at 40, 80 and
            // 120, each 40 from the next.
            cps[i].transform.position = CpStart + new Vector3(0, 0, 40 * (i + 1));
            // All three checkpoints share this one array, filled in as the loop goes, so each can
            // switch the others on and off by index.
            cps[i].objCP = objs;
            objs[i] = cps[i].gameObject;
        }
        SceneBuilder.Wake();
        // Only CP0 stays active, making it the first checkpoint of the chain.
        objs[1].SetActive(false);
        objs[2].SetActive(false);
        // currentCp and CP_count are static, so they would keep the previous test's values unless
        // reset here.
        CheckPoint.currentCp = CheckPoint.CP_count = 0;
        Frame();
        return cps;
    }

    [Fact]
    public void C1_SavedCarSpawnsAtTheRunStartAndCCyclesFourCameraModes()
    {
        // A saved game: car 3 chosen, checkPoint mode 2, mod 2 and 3.5 km already driven.
        PlayerPrefs.SetInt("SelectedCar", 3);
        PlayerPrefs.SetInt("checkPoint", 2);
        PlayerPrefs.SetInt("mod", 2);
        PlayerPrefs.SetFloat("CarKM", 3.5f);
        VehicleCameraController cam = Rig();
        Transform look = new GameObject("LookAt").transform;
        // The LookAt point is parented without keeping its world position, so it sits at Car3's
        // origin; VehicleViewConfig hands it over as the point to look at.
        look.SetParent(cam.AllCar[3].transform, false);
        cam.AllCar[3].AddComponent<VehicleViewConfig>().lookAtPoint = look;
        SceneBuilder.Wake();
        Frame();
        // The camera target is expected to become the LookAt child, so the car itself is reached
        // as its parent.
        Transform car = cam.target.parent, eye = cam.transform;
        Assert.Equal("LookAt", cam.target.name);
        Assert.Equal("Car3", car.tag);
        Near(FreeDrive, car.position);
        Assert.False(car.GetComponent<TrafficCarsActive>().enabled);
        // The saved 3.5 km shows with two decimals.
        Assert.Equal("3.50", cam.KMtxt.text);
        // In SmoothFollow the eye sits 5 above and 10 behind the car on z.
        Near(car.position + new Vector3(0, 5, -10), eye.position);
        Key(KeyCode.C);
        Assert.Equal(VehicleCameraController.Mode.MouseOrbit, cam.mode);
        // In MouseOrbit the eye stays 10 from the car and above it, checked to three decimals.
        Assert.Equal(10f, Vector3.Distance(car.position, eye.position), 3);
        Assert.True(eye.position.y > car.position.y + 1);
        Vector3 stay = eye.position;
        // Moving the car 20 along x before the next press shows that this mode keeps the eye where
        // it was and only turns it to face the car.
        car.position += new Vector3(20, 0, 0);
        Key(KeyCode.C);
        Near(stay, eye.position);
        Near((car.position - stay).normalized, eye.forward);
        Key(KeyCode.C);
        // The third press puts the eye at the car itself; the fourth brings back SmoothFollow, so
        // C cycles through four modes.
        Near(car.position, eye.position);
        Key(KeyCode.C);
        Assert.Equal(VehicleCameraController.Mode.SmoothFollow, cam.mode);
        Near(car.position + new Vector3(0, 5, -10), eye.position);
        NoErrors();
    }

    [Fact]
    public void EverySavedCarSpawnsItselfAtTheCheckpointStartWithTrafficOn()
    {
        for (int i = 0; i < 15; i++)
        {
            // Each of the 15 saved choices starts over from Host.Reset with its own rig.
            Host.Reset();
            PlayerPrefs.SetInt("SelectedCar", i);
            VehicleCameraController cam = Rig();
            // Every car's TrafficCarsActive is switched off first, so the last assertion shows the
            // spawn turning it back on for the chosen car.
            foreach (GameObject c in cam.AllCar) c.GetComponent<TrafficCarsActive>().enabled = false;
            SceneBuilder.Wake();
            Frame();
            Assert.Equal("Car" + i, cam.target.tag);
            Near(CpStart, cam.target.position);
            Assert.True(cam.target.GetComponent<TrafficCarsActive>().enabled);
            NoErrors();
        }
    }

    /// <summary>The single-player city's spawner with two cars; gives the car it spawned.</summary>
    static GameObject Spawn()
    {
        SelectCarInSPMode sp = Add<SelectCarInSPMode>("SelectCarInSPMode");
        // Car0 is the car in use, the fallback the second half of C2 expects when carChoice names
        // no car.
        sp._cars = new[] { Car("Car0"), Car("Car1") };
        sp.carInUse = sp._cars[0];
        sp.spawnPoint = new GameObject("spawnPoint");
        // The ordinary spawn point is at (5, 0, 5) and the stunt park one at (50, 0, 50), so the
        // spawned car's position tells which was used.
        sp.spawnPoint.transform.position = new Vector3(5, 0, 5);
        sp.spawnPointStuntPark = new GameObject("spawnPointStuntPark");
        sp.spawnPointStuntPark.transform.position = new Vector3(50, 0, 50);
        SceneBuilder.Wake();
        // The spawned car is looked up by the name myplayer, so the spawner is expected to give
        // its car that name.
        return GameObject.Find("myplayer");
    }

    [Fact]
    public void C2_ChosenCarSpawnsAsMyplayerAtTheStuntParkOnceWithCopMode()
    {
        // carChoice Car1 with StuntPark 2 and cop 1 is expected to give Car1 at the stunt park,
        // with cop chase and customising on, DisableOpponent off, and citylover set to 1.
        PlayerPrefs.SetString("carChoice", "Car1");
        PlayerPrefs.SetInt("StuntPark", 2);
        PlayerPrefs.SetInt("cop", 1);
        GameObject car = Spawn();
        Assert.Equal("Car1", car.tag);
        Near(new Vector3(50, 0, 50), car.transform.position);
        Assert.True(car.GetComponent<HitAndRun>().enabled);
        Assert.True(car.GetComponent<Customizations>().enabled);
        Assert.False(car.GetComponent<DisableOpponent>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("citylover"));

        // StuntPark is not set again, yet this spawn is expected at the ordinary point; the
        // unknown carChoice falls back to Car0, and cop 2 leaves HitAndRun off.
        PlayerPrefs.SetInt("cop", 2);
        PlayerPrefs.SetString("carChoice", "gone");
        // The city is reloaded so the second spawner is built into a new scene.
        Application.LoadLevel("Scene4City");
        Frame();
        car = Spawn();
        Assert.Equal("Car0", car.tag);
        Near(new Vector3(5, 0, 5), car.transform.position);
        Assert.False(car.GetComponent<HitAndRun>().enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("citylover"));
        NoErrors();
    }

    [Fact]
    public void C3_EveryMetreMovedAddsToCarKM()
    {
        // 1 km saved plus ten moves of 25 m: 250 m is 0.25 km, so CarKM should read 1.25, to four
        // decimals.
        PlayerPrefs.SetFloat("CarKM", 1f);
        CarKM km = Add<CarKM>("myplayer");
        SceneBuilder.Wake();
        Frame();
        for (int i = 0; i < 10; i++)
        {
            km.transform.Translate(0, 0, 25);
            Frame();
        }
        Assert.Equal(1.25f, PlayerPrefs.GetFloat("CarKM"), 4);
        NoErrors();
    }

    [Fact]
    public void C5_CheckpointMovesOnGivesTwiceTheDistanceAndZeroStopsTheRun()
    {
        // checkPoint 1 is the mode in which the clock reaching zero ends the run; the empty-tank
        // test shows that mode 2 does not.
        PlayerPrefs.SetInt("checkPoint", 1);
        CheckpointTimer timer;
        CheckPoint[] cps = City(out timer);
        Rigidbody car = VehicleCameraController.Instance.target.GetComponent<Rigidbody>();
        // A checkpoint that is not the active one gets no trigger.
        cps[1].SendMessage("OnTriggerEnter", Body());
        Assert.Equal(0, CheckPoint.currentCp);
        Assert.False(PlayerPrefs.HasKey("CpCount"));
        // The car is moved onto CP0 and a frame is run before the trigger arrives.
        car.position = cps[0].transform.position;
        Frame();
        cps[0].SendMessage("OnTriggerEnter", Body());
        // The next checkpoint is 40 ahead and the clock gets twice that distance: 2 × 40 = 80
        // seconds.
        Assert.Equal(80f, timer.targetTime, 2);
        Assert.False(cps[0].gameObject.activeSelf);
        Assert.True(cps[1].gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CpCount"));
        car.velocity = new Vector3(0, 0, 10);
        // 79 s in 0.5 s steps leaves the clock above zero; 1.5 s more makes 80.5 s, past the 80,
        // so the run stops: time frozen, finish screen shown, and the car's velocity cleared and
        // the body made kinematic.
        Host.Run(79, 0.5f);
        Assert.False(timer.IsStop);
        Assert.Equal("1", timer.cpCountTXT.text);
        Host.Run(1.5f, 0.5f);
        Assert.True(timer.IsStop);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(timer.timefinishScreen.activeSelf);
        Assert.Equal(Vector3.zero, car.velocity);
        Assert.True(car.isKinematic);
        NoErrors();
    }

    [Fact]
    public void CheckpointChainWrapsAndKeepsTheBestCount()
    {
        PlayerPrefs.SetInt("CpCount", 4);
        CheckpointTimer timer;
        CheckPoint[] cps = City(out timer);
        // A collider named TrafficCar is not the player's body, so the count stays at 0.
        cps[0].SendMessage("OnTriggerEnter", Body("TrafficCar"));
        Assert.Equal(0, CheckPoint.CP_count);
        // Three passes go CP0, CP1, CP2 and wrap back to CP0, leaving CP0 active and CP2 off; a
        // count of 3 does not beat the saved best of 4.
        for (int i = 0; i < 3; i++) cps[CheckPoint.currentCp].SendMessage("OnTriggerEnter", Body());
        Assert.True(cps[0].gameObject.activeSelf);
        Assert.False(cps[2].gameObject.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("CpCount"));
        // Two more passes make 5, which replaces the saved best, and leave CP2 as the current
        // checkpoint.
        cps[0].SendMessage("OnTriggerEnter", Body());
        cps[1].SendMessage("OnTriggerEnter", Body());
        Assert.Equal(2, CheckPoint.currentCp);
        Assert.Equal(5, PlayerPrefs.GetInt("CpCount"));
        NoErrors();
    }

    [Fact]
    public void EmptyTankHoldsTheCheckpointClockAndOnlyCheckpointModeEndsTheRun()
    {
        PlayerPrefs.SetInt("checkPoint", 2);
        // A nearly empty tank, 700 saved dollars to refill it, and mode 2, in which the clock
        // running out does not stop the run.
        PlayerPrefs.SetFloat("fuelAmount", 0.01f);
        PlayerPrefs.SetInt("EarnedVDollar", 700);
        CheckpointTimer timer;
        City(out timer);
        Run(3);
        float left = timer.targetTime;
        // After 3 s the clock is near 8.2; with the tank empty it is then expected to hold still
        // for 5 s.
        Assert.InRange(left, 8.1f, 8.3f);
        Run(5);
        Assert.Equal(left, timer.targetTime);
        // Paying 700 for fuel lets the clock run again: 9 s more takes it below zero, yet in mode
        // 2 the run is not stopped and the time scale stays 1.
        VehicleFuelBar.Instance.Use700VDollar();
        Run(9);
        Assert.True(timer.targetTime < 0);
        Assert.False(timer.IsStop);
        Assert.Equal(1f, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void C6_CashPaysFiftyShownOnTheLabelAndComesBackAfter100s()
    {
        PlayerPrefs.SetInt("EarnedVDollar", 100);
        Text label = SceneBuilder.Add<Text>("TextV$", new GameObject("Canvas").transform);
        label.gameObject.AddComponent<CashManager>();
        Cash cash = SceneBuilder.Add<Cash>("Cash", new GameObject("trafficNew").transform);
        MeshRenderer look = cash.gameObject.AddComponent<MeshRenderer>();
        cash.gameObject.AddComponent<BoxCollider>();
        cash.particleManager = cash.soundManager = Fx();
        SceneBuilder.Wake();
        Frame();
        // A collider named Wheel is not the player's body, so the cash stays visible.
        cash.SendMessage("OnTriggerEnter", Body("Wheel"));
        Assert.True(look.enabled);
        cash.SendMessage("OnTriggerEnter", Body());
        // 100 saved plus 50 gives 150, also shown on the label.
        Assert.Equal(150, PlayerPrefs.GetInt("EarnedVDollar"));
        Assert.Equal("150", label.text);
        Assert.False(look.enabled);
        Assert.False(cash.GetComponent<BoxCollider>().enabled);
        // The pickup stays hidden with its collider off for 100 s: still hidden at 99.5 s, back
        // with its collider at 100.5 s.
        Host.Run(99.5f, 0.5f);
        Assert.False(look.enabled);
        Host.Run(1, 0.5f);
        Assert.True(look.enabled);
        Assert.True(cash.GetComponent<BoxCollider>().enabled);
        NoErrors();
    }

    [Fact]
    public void C7_TenStarsMakeOneXPAndTheCountdownEndShowsTheRestart()
    {
        // With 7 stars saved and ten more collected, the test expects one xP and starHit back at
        // 0.
        PlayerPrefs.SetInt("starHit", 7);
        ScoreManager score = Add<ScoreManager>("Score");
        Text time = score.gameObject.AddComponent<Text>();
        score.score = 20;
        TimerAcivate zone = Add<TimerAcivate>("StuntZone");
        zone.scoreManager = score.gameObject;
        Star[] stars = new Star[10];
        for (int i = 0; i < 10; i++)
        {
            stars[i] = Add<Star>("Star");
            stars[i].particleManager = stars[i].soundManager = Fx();
        }
        SceneBuilder.Wake();
        // The timer text and restart button are hidden after waking, so the test can watch the
        // zone show them.
        zone.timerText.SetActive(false);
        zone.restartBtn.SetActive(false);
        Frame();
        zone.SendMessage("OnTriggerEnter", Body());
        Assert.True(zone.timerText.activeSelf);
        foreach (Star s in stars) s.SendMessage("OnTriggerEnter", Body());
        Frame();
        // A collected star is destroyed, and a destroyed Unity object compares equal to null.
        Assert.True(stars[9] == null);
        Assert.Equal(1, PlayerPrefs.GetInt("xP"));
        Assert.Equal(0, PlayerPrefs.GetInt("starHit"));
        // The countdown from score 20 shows 19 by now; 10 s later, leaving the zone saves 9 as
        // currentscore, and after 10 s more the restart button shows and the timer hides.
        Assert.Equal("Time : 19", time.text);
        Run(10);
        zone.SendMessage("OnTriggerExit", Body());
        Assert.Equal(9, PlayerPrefs.GetInt("currentscore"));
        Assert.False(zone.restartBtn.activeSelf);
        Run(10);
        Assert.True(zone.restartBtn.activeSelf);
        Assert.False(zone.timerText.activeSelf);
        // Exit is expected to load Scene4City, which takes effect once the frame ends.
        zone.Exit();
        Frame();
        Assert.Equal("Scene4City", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void C8_StuntPadsSinkOpenTheirPathFor15sAndRise()
    {
        Btn1PressStunt pad1 = Add<Btn1PressStunt>("Pad1");
        Btn2PressStunt pad2 = Add<Btn2PressStunt>("Pad2");
        SceneBuilder.Wake();
        Frame();
        Assert.False(pad1.path1.activeSelf);
        Assert.False(pad2.path2.activeSelf);
        // Each pad is triggered twice, yet each is expected to sink only once, to y = −2, and open
        // its path.
        foreach (Component pad in new Component[] { pad1, pad2, pad1, pad2 }) pad.SendMessage("OnTriggerEnter", Body());
        Assert.Equal(-2f, pad1.transform.position.y);
        Assert.Equal(-2f, pad2.transform.position.y);
        Assert.True(pad1.path1.activeSelf && pad2.path2.activeSelf);
        // The paths are still open at 14.9 s and are closed, with the pads back at y = 0, by 15.1
        // s.
        Run(14.9f);
        Assert.True(pad1.path1.activeSelf && pad2.path2.activeSelf);
        Run(0.2f);
        Assert.Equal(0f, pad1.transform.position.y);
        Assert.Equal(0f, pad2.transform.position.y);
        Assert.False(pad1.path1.activeSelf || pad2.path2.activeSelf);
        NoErrors();
    }

    [Fact]
    public void C9_PauseSwapsControlsForTheMenuAndResumeShowsTheSavedControl()
    {
        // With Controller 2 saved, the tilt control is the one expected to show after resuming.
        PlayerPrefs.SetInt("Controller", 2);
        ControlSwitch control = Add<ControlSwitch>("ControlSwitch");
        Pause pause = Add<Pause>("Pause");
        pause.control = control;
        SceneBuilder.Wake();
        Frame();
        Assert.False(pause.bgPanel.activeSelf);
        // Pausing hides the pause button and shows the background, resume button and settings
        // panel.
        pause.PauseGame();
        Assert.True(pause.paused);
        Assert.False(pause.btnPause.activeSelf);
        Assert.True(pause.bgPanel.activeSelf && pause.btnResume.activeSelf && pause.panelSetting.activeSelf);
        pause.ResumeGame();
        // Resuming is expected to take effect within 0.4 s rather than at once, so time is run
        // before the checks.
        Run(0.4f);
        Assert.False(pause.paused);
        Assert.True(pause.btnPause.activeSelf && pause.btnBrake.activeSelf);
        Assert.False(pause.bgPanel.activeSelf || pause.panelSetting.activeSelf);
        Assert.True(control.tiltControl.activeSelf);
        Assert.False(control.steerControl.activeSelf || control.sliderControl.activeSelf);
        // ManuGame is expected to save BackBtn as 2 and load the scene Menu 1 by the end of the
        // frame.
        pause.ManuGame();
        Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("BackBtn"));
        Assert.Equal("Menu 1", SceneManager.GetActiveScene().name);
        NoErrors();
    }
}
