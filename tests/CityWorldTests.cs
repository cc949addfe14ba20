/*
 * Exercises the city world's scripts in scenes built by hand: traffic cars and their spawner,
 * signal poles, volumes that hide traffic meshes, the day-night cycle, metro and mono stations,
 * heading-following steering, sliding panels, scenery animators and a GUI parse button. Small
 * helpers build the pieces as the scene holds them: Child parents new objects, Col makes named
 * colliders under a holder, Enter and Exit send trigger messages, Car assembles a traffic car and
 * Station a station with its trains. Each test wakes what it built, advances simulated time with
 * Frame and Run, then asserts on fields, transforms, PlayerPrefs and active states; several end by
 * checking NoErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CityWorldTests : SceneTest
{
    /// <summary>
    /// Parents with worldPositionStays false, so the child keeps its local transform; the active
    /// flag lets Car build indicators and the day-night system switched off.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>A collider of that name under a holder (a pole, a car), as the scene's volumes hang.</summary>
    static Collider Col(string name, string tag = "Untagged")
    {
        // Each call makes its own Holder, so code that reads the collider's parent finds a
        // separate object; C13 uses that parent as the car.
        GameObject go = Child(new GameObject("Holder"), name);
        go.tag = tag;
        return go.AddComponent<BoxCollider>();
    }
    /// <summary>
    /// SendMessage calls the method on every script of that object that has it, so each one
    /// receives the collider.
    /// </summary>
    static void Enter(Component at, Collider other) { at.gameObject.SendMessage("OnTriggerEnter", other); }
    static void Exit(Component at, Collider other) { at.gameObject.SendMessage("OnTriggerExit", other); }

    /// <summary>A traffic car as its prefab holds it: a kinematic body with the controller, front collider,
    /// look-at, indicators (off), front light and one axle that drives and steers.</summary>
    static SimpleCarController Car(Transform parent)
    {
        // With no parent a new Road object holds the car; C11 passes an inactive Prefabs parent
        // instead, so the template car is inactive in the hierarchy and its scripts do not update.
        GameObject car = Child(parent ? parent.gameObject : new GameObject("Road"), "TrafficCar");
        car.AddComponent<Rigidbody>().isKinematic = true;
        SimpleCarController c = car.AddComponent<SimpleCarController>();
        c.ignoreBody = Child(car, "FrontCollider").AddComponent<IgnoreCarBody>();
        c.wpLookAt = Child(car, "LookAt").AddComponent<VehicleWPLookAt>();
        c.wpTmp = car.AddComponent<WPTemp>();
        // Both indicators start off, so the blink checks in C11 can see them switch on.
        c.leftSideLight = Child(car, "Left", false);
        c.rightSideLight = Child(car, "Right", false);
        c.frontLight = Child(car, "FrontLight");
        c.dayNight = Child(car, "DayNight", false).AddComponent<DayNightSystem>();
        // A single axle that both drives and steers, so one wheel's steerAngle, motorTorque and
        // brakeTorque show everything the controller sets.
        c.axleInfos = new List<AxleInfo> { new AxleInfo { leftWheel = Child(car, "FL").AddComponent<WheelCollider>(), rightWheel = Child(car, "FR").AddComponent<WheelCollider>(), motor = true, steering = true } };
        // These limits come back in the crash test: 200 as the restored motor and -100 as the
        // torque while reversing.
        c.maxMotorTorque = 200;
        c.minMotorTorque = -100;
        return c;
    }

    /// <summary>A traffic car touching another one, so that it drives.</summary>
    static SimpleCarController Driving()
    {
        SimpleCarController c = Car(null);
        Frame();
        // A TrafficCarCol touching the front IgnoreCarBody is the contact that sets the car
        // driving; the frames before and after let it start and then act on the contact.
        Enter(c.ignoreBody, Col("TrafficCarCol"));
        Frame();
        return c;
    }

    /// <summary>The back key in Scene4City, beside the player's car.</summary>
    static BackButton Back()
    {
        // The back key behaves by active scene, so the city case resets to Scene4City and C10
        // later resets to Scene6BuyVD for the shop case.
        Host.Reset("Scene4City");
        BackButton back = Add<BackButton>("BackButton");
        back.hit = Add<HitAndRun>("myplayer");
        back.gatePass = Add<EntryPass>("EntryPass");
        back.pause = Add<Pause>("Pause");
        SceneBuilder.Wake();
        return back;
    }

    [Fact]
    public void C10_BackLeavesTheShopAndInTheCityClosesThePassUnlessBusted()
    {
        BackButton back = Back();
        HitAndRun hit = back.hit;
        back.gatePass.premium = 1;
        // Time scale 0 stands in for a paused game; the Escape that is not busted brings it back
        // to 1.
        Time.timeScale = 0;
        // While busted, Escape leaves the pass button up and writes no GP key.
        hit.busted = true;
        Key(KeyCode.Escape);
        Assert.True(back.gatePass.passUIBtn.activeSelf);
        Assert.False(PlayerPrefs.HasKey("GP"));
        // The same key without the bust hides the pass button, clears premium, saves GP 3 and
        // BackBtn 2, and resumes time.
        hit.busted = false;
        Key(KeyCode.Escape);
        Assert.False(back.gatePass.passUIBtn.activeSelf);
        Assert.Equal(0, back.gatePass.premium);
        Assert.Equal(3, PlayerPrefs.GetInt("GP"));
        Assert.Equal(2, PlayerPrefs.GetInt("BackBtn"));
        Assert.Equal(1f, Time.timeScale);

        // The shop holds the key alone, with no player's car.
        Host.Reset("Scene6BuyVD");
        // Only the key exists here, with no player's car, so Escape loads the scene saved under
        // LoadedScene.
        new GameObject("BackButton").AddComponent<BackButton>();
        PlayerPrefs.SetString("LoadedScene", "Scene7City2");
        Key(KeyCode.Escape);
        Assert.Equal("Scene7City2", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void C11_FiveTrafficCarsSpawnSteerToTheirWaypointAndBlink()
    {
        TrafficManager traffic = Add<TrafficManager>("TrafficManager");
        GameObject prefabs = new GameObject("Prefabs");
        // The holder stays inactive so the template car never wakes; only the spawned copies run.
        prefabs.SetActive(false);
        GameObject prefab = Car(prefabs.transform).gameObject;
        for (int i = 1; i <= 5; i++)
        {
            // The manager's fields are named carInUse1 to 5 and spawnPoint1 to 5, so reflection
            // fills them in a loop; every slot gets the same prefab.
            typeof(TrafficManager).GetField("carInUse" + i).SetValue(traffic, prefab);
            GameObject point = new GameObject("Spawn" + i);
            // Spawn point i sits at x = 100·i, so trafficCar3, for example, is expected at (300,
            // 0, 0).
            point.transform.position = new Vector3(100 * i, 0, 0);
            typeof(TrafficManager).GetField("spawnPoint" + i).SetValue(traffic, point);
        }
        SceneBuilder.Wake();
        Frame();
        for (int i = 1; i <= 5; i++)
            Assert.Equal(new Vector3(100 * i, 0, 0), GameObject.Find("trafficCar" + i).transform.position);

        SimpleCarController c = GameObject.Find("trafficCar1").GetComponent<SimpleCarController>();
        WheelCollider wheel = c.axleInfos[0].leftWheel;
        // The wheel must belong to the spawned car, not to the prefab it was copied from.
        Assert.Same(c.transform, wheel.transform.parent);
        Transform wp = new GameObject("WP").transform;
        // 10 units along +x from trafficCar1 at x 100; after a TrafficCarCol contact and 0.04 s
        // the wheel steers 35 with torque 120.
        wp.position = new Vector3(110, 0, 0);
        c.wpLookAt.waypoint = wp;
        Enter(c.ignoreBody, Col("TrafficCarCol"));
        Run(0.04f);
        Assert.Equal(35f, wheel.steerAngle);
        Assert.Equal(120f, wheel.motorTorque);
        // Moving the waypoint to x 90, behind the car along x, gives a steer angle of 325 instead.
        wp.position = new Vector3(90, 0, 0);
        Run(0.04f);
        Assert.Equal(325f, wheel.steerAngle);
        // At (100, 0, 50) the waypoint lies straight along z from the car, and after 0.3 s the
        // steer is 0 and torque has settled at 30 with no brake.
        wp.position = new Vector3(100, 0, 50);
        Run(0.3f);
        Assert.Equal(0f, wheel.steerAngle);
        Assert.Equal(30f, wheel.motorTorque);
        Assert.Equal(0f, wheel.brakeTorque);

        // turnLeft lights the left indicator at once; it goes off after 0.6 s, back on after
        // another 0.6 s, and both are off 20 s later.
        c.wpTmp.turnLeft = true;
        Frame();
        Assert.True(c.leftSideLight.activeSelf);
        Run(0.6f);
        Assert.False(c.leftSideLight.activeSelf);
        Run(0.6f);
        Assert.True(c.leftSideLight.activeSelf);
        Run(20);
        Assert.False(c.leftSideLight.activeSelf || c.rightSideLight.activeSelf);
        NoErrors();
    }

    [Fact]
    public void TrafficCar_BrakesAtARedLightPullsAwayAndSpeedsUpOnBridges()
    {
        SimpleCarController c = Driving();
        Rigidbody rb = c.GetComponent<Rigidbody>();
        WheelCollider wheel = c.axleInfos[0].leftWheel;
        // Eight seconds of driving settles torque at the cruising 30 with no brake.
        Run(8);
        Assert.Equal(30f, wheel.motorTorque);
        Assert.Equal(0f, wheel.brakeTorque);

        // The car is given speed 5 along z before it meets the red light, so the one-frame drop to
        // 4.75 under the 2e7 brake can be measured.
        rb.velocity = new Vector3(0, 0, 5);
        Collider red = Col("RedLight");
        Enter(c.ignoreBody, red);
        Frame();
        Assert.Equal(0f, wheel.motorTorque);
        Assert.Equal(2e7f, wheel.brakeTorque);
        Assert.Equal(4.75f, rb.velocity.z, 3);
        // Leaving the light gives a pull-away torque of 120, which still holds at 4.8 s and is
        // back to 30 by 5.2 s.
        Exit(c.ignoreBody, red);
        Frame();
        Assert.Equal(120f, wheel.motorTorque);
        Assert.Equal(0f, wheel.brakeTorque);
        Run(4.8f);
        Assert.Equal(120f, wheel.motorTorque);
        Run(0.4f);
        Assert.Equal(30f, wheel.motorTorque);

        // A waypoint tagged wp carries WPTriggerCheck; its bridgeStart and bridgeEnd flags choose
        // the bridge behaviour on each entry.
        Collider wp = Col("WP", "wp");
        WPTriggerCheck marker = wp.gameObject.AddComponent<WPTriggerCheck>();
        marker.bridgeStart = true;
        Enter(c.ignoreBody, wp);
        // 2.2 s after entering a bridge start, torque has risen to 500.
        Run(2.2f);
        Assert.Equal(500f, wheel.motorTorque);
        marker.bridgeStart = false;
        marker.bridgeEnd = true;
        // At speed 20 along z, a bridge end cuts the speed to 11 within one frame and torque to 0;
        // 2.8 s later torque is 1.
        rb.velocity = new Vector3(0, 0, 20);
        Enter(c.ignoreBody, wp);
        Frame();
        Assert.Equal(11f, rb.velocity.z, 3);
        Assert.Equal(0f, wheel.motorTorque);
        Run(2.8f);
        Assert.Equal(1f, wheel.motorTorque);
        NoErrors();
    }

    [Fact]
    public void TrafficCar_BacksOffAfterACrashUntilClearOrStill()
    {
        SimpleCarController c = Driving();
        Rigidbody rb = c.GetComponent<Rigidbody>();
        // Reverse steering mirrors this look-at angle, so the right wheel reads -20 once
        // reversing.
        c.wpLookAt.steerAngleLookAt = 20;
        GameObject player = new GameObject("myplayer");
        player.AddComponent<Rigidbody>();
        // Hitting myplayer, which has a Rigidbody, does not start reversing.
        c.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.False(c.reverse);

        // Moving back along z and then hitting a Wall starts reverse; by 2.2 s the torque is
        // minMotorTorque, -100.
        rb.velocity = new Vector3(0, 0, -1);
        c.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall")));
        Frame();
        Assert.True(c.reverse);
        Assert.Equal(-20f, c.axleInfos[0].rightWheel.steerAngle);
        Run(2.2f);
        Assert.Equal(-100f, c.axleInfos[0].rightWheel.motorTorque);
        // Leaving contact with a collider named Wall ends reverse and restores motor to
        // maxMotorTorque, 200.
        Exit(c, Col("Wall"));
        Assert.False(c.reverse);
        Assert.Equal(200f, c.motor);

        // With the body at rest, a new wall hit leaves reverse off after the frame and motor at
        // 200.
        c.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall")));
        rb.velocity = Vector3.zero;
        Frame();
        Assert.False(c.reverse);
        Assert.Equal(200f, c.motor);
        NoErrors();
    }

    /// <summary>
    /// Builds count poles on one crossing with ownVal 1 to count and a shared maxVal; the name
    /// holds both numbers, so poles of different crossings stay distinct.
    /// </summary>
    static TrafficSignal[] Poles(int crossing, int count, int max)
    {
        TrafficSignal[] poles = new TrafficSignal[count];
        for (int i = 0; i < count; i++)
        {
            poles[i] = Add<TrafficSignal>("Pole" + crossing + i);
            poles[i].crossing = crossing;
            poles[i].maxVal = max;
            poles[i].ownVal = i + 1;
        }
        return poles;
    }
    /// <summary>
    /// One letter per pole in array order: G when its first green light is active, otherwise R.
    /// </summary>
    static string Lights(TrafficSignal[] poles)
    {
        string s = "";
        foreach (TrafficSignal p in poles) s += p.objGreenLight1.activeSelf ? "G" : "R";
        return s;
    }

    [Fact]
    public void C12_PolesOfACrossingTakeTurnsAtGreenEvery10Seconds()
    {
        TrafficSignal[] poles = Poles(1, 3, 3);
        SceneBuilder.Wake();
        // Green reaches the first pole by 15 s, then passes to the next pole every 10 s and wraps
        // from the third back to the first.
        Run(15);
        Assert.Equal("GRR", Lights(poles));
        // The green pole's first red light sits at local y -13; the last red pole's sits at 0.439
        // after the wrap.
        Assert.Equal(-13f, poles[0].objRedLight1.transform.localPosition.y);
        Assert.True(poles[1].objRedLight2.activeSelf);
        Run(10);
        Assert.Equal("RGR", Lights(poles));
        Run(10);
        Assert.Equal("RRG", Lights(poles));
        Run(10);
        Assert.Equal("GRR", Lights(poles));
        Assert.Equal(0.439f, poles[2].objRedLight1.transform.localPosition.y);
    }

    [Fact]
    public void TrafficSignal_CrossingsTurnApartAndAPoleBeyondMaxValStaysRed()
    {
        // Crossing 2 has maxVal 3 for its three poles; crossing 3 has maxVal 2, so its third pole,
        // ownVal 3, lies beyond it.
        TrafficSignal[] a = Poles(2, 3, 3), b = Poles(3, 3, 2);
        SceneBuilder.Wake();
        // The small pole is retagged and loses its second red and green lights, and the cycle must
        // still run without errors.
        b[2].tag = "trafficPoleSmall";
        b[2].objRedLight2 = b[2].objGreenLight2 = null;
        Run(15);
        Assert.Equal("GRR|GRR", Lights(a) + "|" + Lights(b));
        Run(10);
        Assert.Equal("RGR|RGR", Lights(a) + "|" + Lights(b));
        Run(10);
        // At 35 s crossing 2 reaches its third pole, while crossing 3 wraps from its second pole
        // back to the first and skips the pole past maxVal.
        Assert.Equal("RRG|GRR", Lights(a) + "|" + Lights(b));
        NoErrors();
    }

    [Fact]
    public void C13_TrafficMeshesShowInTheVolumeAndAKnockedPropGoesBack()
    {
        TrafficCarsActive volume = Add<TrafficCarsActive>("Volume");
        RigidbodyObjResetPos prop = Add<RigidbodyObjResetPos>("Cone");
        prop.transform.position = new Vector3(5, 0, 0);
        SceneBuilder.Wake();
        Frame();
        // The body's holder plays the car; each wheel hangs as WheelCollider/name/name, the nested
        // path that Find reads back below.
        Collider body = Col("Body", "MainBody");
        GameObject car = body.transform.parent.gameObject, wheels = Child(car, "WheelCollider");
        foreach (string w in new[] { "FL", "FR", "RL", "RR", "RL1", "RR1", "RL2", "RR2" })
            Child(Child(wheels, w), w).AddComponent<MeshRenderer>();
        Child(car, "Shadow").AddComponent<MeshRenderer>();
        MeshRenderer light = Child(car, "FrontLight").AddComponent<MeshRenderer>(), wheel = car.transform.Find("WheelCollider/FL/FL").GetComponent<MeshRenderer>(), mesh = body.gameObject.AddComponent<MeshRenderer>();
        body.gameObject.AddComponent<IgnoreCarBody>();
        // Leaving the volume hides the body and wheel meshes but leaves the front light enabled;
        // entering shows them again.
        Exit(volume, body);
        Assert.False(mesh.enabled || wheel.enabled);
        Assert.True(light.enabled);
        Enter(volume, body);
        Assert.True(mesh.enabled && wheel.enabled);
        // A car marked isTruck keeps its meshes when it leaves the volume.
        body.GetComponent<IgnoreCarBody>().isTruck = true;
        Exit(volume, body);
        Assert.True(mesh.enabled && wheel.enabled);

        GameObject traffic = new GameObject("trafficCar1");
        traffic.tag = "traffic";
        // After one traffic hit, the TrafficCarCol exit leaves the moved and tilted prop where it
        // is; after a second hit, the exit returns it to its start (5, 0, 0) with no rotation.
        prop.SendMessage("OnCollisionEnter", new Collision(traffic));
        prop.transform.position = new Vector3(6, 0, 1);
        prop.transform.rotation = Quaternion.Euler(0, 0, 80);
        Exit(prop, Col("TrafficCarCol"));
        Assert.Equal(new Vector3(6, 0, 1), prop.transform.position);
        prop.SendMessage("OnCollisionEnter", new Collision(traffic));
        Exit(prop, Col("TrafficCarCol"));
        Assert.Equal(new Vector3(5, 0, 0), prop.transform.position);
        Assert.Equal(Quaternion.identity, prop.transform.rotation);
        NoErrors();
    }

    [Fact]
    public void C14_DayRunsUpAndBackWithTheSunSkyFadesAndLights()
    {
        // Time bands must hold on a comma-decimal locale too.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            // A fresh skybox material, so the _Exposure the day system writes can be read back.
            RenderSettings.skybox = new Material();
            DayNightSystem day = Add<DayNightSystem>("DayNightSystem");
            // In a 10 s day the time of day climbs to about 0.85 by 6 s and tops out at 1. It then
            // runs back down, to about 0.7 after 4.5 s more and about 0.3 after a further 10 s.
            day.secondsInFullDay = 10;
            LightsOn lamp = Add<LightsOn>("Lamp");
            ChngBuildingMaterial building = Add<ChngBuildingMaterial>("Building");
            lamp.dayNight = building.dayNight = day;
            Material blend = building.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            SceneBuilder.Wake();
            // Each renderer under the day system gets its own material after Wake, so the
            // building, palm and shrub shader values it sets can be read.
            foreach (Renderer r in day.GetComponentsInChildren<Renderer>()) r.sharedMaterial = new Material();
            Frame();
            Assert.True(day.brightnessLOD);
            Assert.InRange(day.sun.intensity, 0.99f, 1f);
            Run(6);
            Assert.InRange(day.currentTimeOfDay, 0.84f, 0.86f);
            Assert.True(day.lightsOn && lamp.light.activeSelf);
            Assert.Equal(0f, day.sun.intensity);
            float exposure = RenderSettings.skybox.GetFloat("_Exposure");
            Assert.True(exposure < 0.1f);
            Assert.InRange(day.goBuilding.sharedMaterial.GetFloat("_BlendAlpha"), 0.15f, 1f);
            Assert.InRange(day.palmTree.sharedMaterial.GetColor("_EmisColor").r, 0.3f, 0.99f);
            Assert.InRange(day.shrub.sharedMaterial.GetFloat("_Brightness"), 0.4f, 0.99f);
            Assert.InRange(blend.GetFloat("_BlendAlpha"), 0.98f, 1f);
            Run(3);
            Assert.InRange(day.currentTimeOfDay, 1f, 1.01f);
            Run(4.5f);
            Assert.InRange(day.currentTimeOfDay, 0.65f, 0.75f);
            Assert.False(day.lightsOn || lamp.light.activeSelf);
            // Exposure rises again as the time runs back out of night.
            Assert.True(RenderSettings.skybox.GetFloat("_Exposure") > exposure);
            Run(10);
            Assert.InRange(day.currentTimeOfDay, 0.25f, 0.35f);
            Assert.InRange(day.sun.intensity, 0.9f, 1f);
            NoErrors();
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
    }

    /// <summary>A station entry with the metro and mono trains, the ride pop-up, the two cameras and the
    /// game's handle.</summary>
    static SiteSeenManager Station(string name)
    {
        Add<GameHandle>("GameHandle");
        SiteSeenManager s = Add<SiteSeenManager>(name);
        MetroController metro = Add<MetroController>("Metro");
        MonoController mono = Add<MonoController>("Mono");
        // Both trains count as first trains and report to the station; the mono starts at x 255.
        metro.firstTrain = mono.firstTrain = true;
        metro.siteSeenMan = mono.siteSeenMan = s;
        s.metroTrain = metro.gameObject;
        s.monoTrain = mono.gameObject;
        mono.transform.localPosition = new Vector3(255, 0, 0);
        s.popMetroRide = Add<MoveUIAnimation>("PopUp").gameObject;
        s.popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
        SceneBuilder.Wake();
        // After Wake the ride button gets a child Text for its label; the wait text and train
        // camera start hidden and the loading fill at 0.
        Child(s.btnGetRide.gameObject, "Label").AddComponent<Text>();
        s.txtWaitForTrain.gameObject.SetActive(false);
        s.trainCamera.gameObject.SetActive(false);
        s.imgTrainLoading.fillAmount = 0;
        return s;
    }

    [Fact]
    public void C15_TrainsKeepTimeAndAWaitedMetroRideRunsItsStations()
    {
        // The station's name picks its route; MetroRide_OnlyTheCar later renames it to MonoEntry1
        // and KhalifaEntry to reach other branches.
        SiteSeenManager s = Station("MetroEntry2");
        Transform metro = s.metroTrain.transform, cam = s.trainCamera.transform;
        cam.gameObject.AddComponent<MetroViewer>();
        MetroController metro2 = new GameObject("Metro2").AddComponent<MetroController>();
        MonoController mono2 = new GameObject("Mono2").AddComponent<MonoController>();
        metro2.firstTrain = mono2.firstTrain = true;
        metro2.siteSeenMan = mono2.siteSeenMan = s;
        // Second trains start with the metro at z 503 and the mono at x 1532.
        metro2.transform.localPosition = new Vector3(0, 0, 503);
        mono2.transform.localPosition = new Vector3(1532, 0, 0);
        Frame();
        // A MainBody entering opens the ride pop-up; Ride then starts the wait, shows the wait
        // text and relabels the button Cancel Ride.
        Enter(s, Col("MainBody"));
        Assert.True(s.popMetroRide.GetComponent<MoveUIAnimation>().enabled);
        s.Ride();
        Assert.True(s.txtWaitForTrain.gameObject.activeSelf);
        Assert.Equal("Cancel Ride", s.btnGetRide.GetComponentInChildren<Text>().text);
        // By 10.2 s the metro has reached z 503 without starting the ride. Half a second later the
        // ride starts: the train camera and exit image show, and the main camera and play area
        // hide.
        Run(10.2f);
        Assert.Equal(503f, metro.localPosition.z);
        Assert.False(SiteSeenManager.IsmetroStart);
        Run(0.5f);
        Assert.True(SiteSeenManager.IsmetroStart && cam.gameObject.activeSelf && GameHandle.Instance.trainExitImg.activeSelf);
        Assert.False(s.mainCamera.gameObject.activeSelf || GameHandle.Instance.PlayareaScreenObj.activeSelf);

        // A touch that begins and then moves to screen centre turns the MetroViewer camera to yaw
        // 90 and pitch 315.
        Input.touchList.Add(new Touch { phase = TouchPhase.Began });
        Frame();
        Input.touchList[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
        Frame();
        Input.touchList.Clear();
        Assert.Equal(90f, cam.eulerAngles.y, 2);
        Assert.Equal(315f, cam.eulerAngles.x, 2);

        // After 50 s more the metros are back at z 0 and the first mono at 1532 while the ride
        // goes on. 25 s later it has ended, and the main camera and play area are back.
        Run(50);
        Assert.Equal(0f, metro.localPosition.z);
        Assert.Equal(0f, metro2.transform.localPosition.z);
        Assert.Equal(1532f, s.monoTrain.transform.localPosition.x);
        Assert.True(SiteSeenManager.IsmetroStart);
        Run(25);
        Assert.InRange(mono2.transform.localPosition.x, 1200f, 1500f);
        Assert.False(SiteSeenManager.IsmetroStart || cam.gameObject.activeSelf || GameHandle.Instance.trainExitImg.activeSelf);
        Assert.True(s.mainCamera.gameObject.activeSelf && GameHandle.Instance.PlayareaScreenObj.activeSelf);
        MetroRide train = new GameObject("Train").AddComponent<MetroRide>();
        train.mainCamera = s.mainCamera;
        train.trainCamera = s.trainCamera;
        // A MetroRide trigger hit by MainBody swaps the main camera for the train camera.
        Enter(train, Col("MainBody"));
        Assert.True(!s.mainCamera.gameObject.activeSelf && cam.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void MetroRide_OnlyTheCarOffersItAndACancelledWaitEndsIt()
    {
        SiteSeenManager s = Station("MetroEntry3");
        MoveUIAnimation pop = s.popMetroRide.GetComponent<MoveUIAnimation>();
        Frame();
        // A collider named Wheel does not open the pop-up; only MainBody does.
        Enter(s, Col("Wheel"));
        Assert.False(pop.enabled);
        Enter(s, Col("MainBody"));
        s.Ride();
        // One second of waiting fills the loading image by a few percent. A second Ride cancels:
        // it hides the wait text and pop-up, shows close and restores the Get Ride label.
        Run(1);
        Assert.InRange(s.imgTrainLoading.fillAmount, 0.01f, 0.05f);
        s.Ride();
        Assert.False(s.txtWaitForTrain.gameObject.activeSelf || pop.enabled);
        Assert.True(s.btnClose.gameObject.activeSelf);
        Assert.Equal("Get Ride", s.btnGetRide.GetComponentInChildren<Text>().text);
        // With the wait cancelled, 25 s pass with no ride: the metro sits at z 870 and the fill is
        // back at 0.
        Run(25);
        Assert.Equal(870f, s.metroTrain.transform.localPosition.z);
        Assert.Equal(0f, s.imgTrainLoading.fillAmount);
        Assert.False(SiteSeenManager.IsmetroStart || s.trainCamera.gameObject.activeSelf);

        Enter(s, Col("MainBody"));
        // As MonoEntry1 a ride waits without raising the metro flag; the second Ride cancels it
        // before the name is changed back.
        s.gameObject.name = "MonoEntry1";
        Enter(s, Col("MainBody"));
        s.Ride();
        Run(1);
        Assert.True(s.txtWaitForTrain.gameObject.activeSelf && !SiteSeenManager.IsmetroStart);
        s.Ride();
        s.gameObject.name = "MetroEntry3";
        Enter(s, Col("MainBody"));
        s.closePopUp();
        // As KhalifaEntry the button reads Buy and Ride starts no train and no train camera.
        s.gameObject.name = "KhalifaEntry";
        Enter(s, Col("MainBody"));
        s.Ride();
        Run(1);
        Assert.False(SiteSeenManager.IsmetroStart || s.trainCamera.gameObject.activeSelf);
        Assert.Equal("Buy", s.btnGetRide.GetComponentInChildren<Text>().text);
        NoErrors();
    }

    [Fact]
    public void C16_CarSteersTowardItsHeadingAndEAddsSixMetresASecond()
    {
        FollowHeading follow = Add<FollowHeading>("Car");
        EVP.VehicleController car = follow.gameObject.AddComponent<EVP.VehicleController>();
        Rigidbody rb = follow.gameObject.AddComponent<Rigidbody>();
        follow.gameObject.AddComponent<EVP.RigidbodyImpulse>();
        car.maxSteerAngle = 30;
        // Facing 350, a heading of 5 is a 15 degree turn, and 15 / 30 gives steer input 0.5.
        follow.heading = 5;
        follow.transform.eulerAngles = new Vector3(0, 350, 0);
        SceneBuilder.Wake();
        Frame();
        Assert.Equal(0.5f, car.steerInput, 3);
        car.steerInput = 0;
        // From 350, a heading of -170 is 160 degrees away, past the 30 degree limit, so the input
        // is -1.
        follow.heading = -170;
        Frame();
        Assert.Equal(-1f, car.steerInput);

        // One E press sets velocity to 6 up; holding E through 0.1 s brings it to 12.
        Key(KeyCode.E);
        Assert.Equal(new Vector3(0, 6, 0), rb.velocity);
        Input.Press(KeyCode.E);
        Run(0.1f);
        Assert.Equal(new Vector3(0, 12, 0), rb.velocity);
    }

    static RectTransform Rect(Vector2 at)
    {
        RectTransform r = (RectTransform)SceneBuilder.Panel("Rect", null).transform;
        r.anchoredPosition = at;
        return r;
    }

    [Fact]
    public void C17_PanelsSlideInOnEnableAndOutOnCallAfterTheirDelays()
    {
        // Both panels move from (-600, 0) to (0, 50) in 0.5 s; only the bar waits first, 0.2 s, so
        // at 0.1 s it has not moved while the pop-up has.
        Vector2 start = new Vector2(-600, 0), end = new Vector2(0, 50);
        MoveUI bar = Add<MoveUI>("Bar");
        MoveUIAnimation pop = Add<MoveUIAnimation>("PopUp");
        bar.myRectT = Rect(start);
        pop.myRectT = Rect(start);
        bar.startPost = pop.startPost = start;
        bar.lastPost = pop.lastPost = end;
        bar.animTime = pop.animTime = 0.5f;
        bar.startDelay = 0.2f;
        // The pop-up's outDelay of 1 s holds it after MoveUIOut. At 0.8 s the bar is back at start
        // but the pop-up has not moved, and by 1.6 s the pop-up is back too.
        pop.outDelay = 1;
        SceneBuilder.Wake();
        Run(0.1f);
        Assert.Equal(start, bar.myRectT.anchoredPosition);
        Assert.NotEqual(start, pop.myRectT.anchoredPosition);
        Run(0.7f);
        Assert.Equal(end, bar.myRectT.anchoredPosition);
        Assert.Equal(end, pop.myRectT.anchoredPosition);
        bar.MoveUIOut();
        pop.MoveUIOut();
        Run(0.8f);
        Assert.Equal(start, bar.myRectT.anchoredPosition);
        Assert.Equal(end, pop.myRectT.anchoredPosition);
        Run(0.8f);
        Assert.Equal(start, pop.myRectT.anchoredPosition);
    }

    [Fact]
    public void C18_SceneryScrollsTurnsCombinesAndSetsItsSound()
    {
        // MsicState 2 mutes the music and SoundVol 0.4 becomes the siren's volume.
        PlayerPrefs.SetInt("MsicState", 2);
        PlayerPrefs.SetFloat("SoundVol", 0.4f);
        WaterMove water = Add<WaterMove>("Water");
        Renderer sea = water.gameObject.AddComponent<MeshRenderer>();
        Offset road = Add<Offset>("Road");
        Rotation fan = Add<Rotation>("Fan");
        fan.rotSpeed = 90;
        TireRotation tire = Add<TireRotation>("Tire");
        ArrowPointer arrow = Add<ArrowPointer>("Arrow");
        arrow.winningPoint = new GameObject("Goal").transform;
        arrow.winningPoint.position = new Vector3(10, 0, 0);
        Rigidbody body = Add<Rigidbody>("Car");
        // The probe's ReflectnUpdate hangs under the car body. It has rendered 0 times while the
        // body is still and once after a second at speed.
        ReflectionProbe probe = SceneBuilder.Add<ReflectnUpdate>("Probe", body.transform).gameObject.AddComponent<ReflectionProbe>();
        RalingMeshCombine rail = Add<RalingMeshCombine>("Rail");
        rail.gameObject.AddComponent<MeshFilter>();
        MeshRenderer railR = rail.gameObject.AddComponent<MeshRenderer>();
        GameObject post = Child(rail.gameObject, "Post");
        post.transform.localPosition = new Vector3(2, 0, 0);
        // A post at local x 2 with one vertex at up; combining bakes it into the rail's mesh as
        // (2, 1, 0) and turns the post's own renderer off.
        post.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.up } };
        MeshRenderer postR = post.AddComponent<MeshRenderer>();
        Sound_BG music = Add<Sound_BG>("Music");
        SirenSound siren = Add<SirenSound>("Siren");
        daynightHandle handle = Add<daynightHandle>("daynightHandle");
        daynightPart3 part3 = Add<daynightPart3>("daynightPart3");
        SceneBuilder.Wake();
        Assert.Same(handle, daynightHandle.Instance);
        Assert.Same(part3, daynightPart3.Instance);
        Frame();
        Assert.True(music.audio.mute);
        Assert.Equal(0.4f, siren.audioSiren.volume);
        Assert.Equal(new[] { new Vector3(2, 1, 0) }, rail.GetComponent<MeshFilter>().mesh.vertices);
        Assert.True(railR.enabled && !postR.enabled);

        // With a MainBody in the water the sea offset scrolls along one axis only, by Time.time ×
        // 0.09 after 1 s; after it leaves, another second changes nothing.
        Enter(water, Col("MainBody"));
        Run(1);
        Vector2 o = sea.material.mainTextureOffset;
        Assert.Equal(Time.time * 0.09f, o.x + o.y, 4);
        Assert.Equal(0f, o.x * o.y);
        // Over the same time the road offset reaches 1.02, the fan at rotSpeed 90 turns to 91.8
        // and the tire to 102 on z.
        Assert.Equal(1.02f, road.myMat.material.mainTextureOffset.x, 3);
        Assert.Equal(91.8f, fan.transform.eulerAngles.y, 1);
        Assert.Equal(102f, tire.transform.eulerAngles.z, 1);
        // The goal at x 10 lies along +x, so the arrow faces yaw 90.
        Assert.Equal(90f, arrow.transform.eulerAngles.y, 2);
        Assert.Equal(0, probe.renders);

        Exit(water, Col("MainBody"));
        body.velocity = Vector3.forward;
        Run(1);
        Assert.Equal(o, sea.material.mainTextureOffset);
        Assert.Equal(1, probe.renders);
        NoErrors();
    }

    [Fact]
    public void C19_TheGuiButtonParsesTheFloat()
    {
        Test test = Add<Test>("Test");
        SceneBuilder.Wake();
        // A click at x 100 misses the button and leaves the value 0; at x 30 it hits and the
        // parsed float is 3.25.
        Input.Click(0, new Vector3(100, Screen.height - 80, 0));
        Frame();
        Assert.Equal(0f, test.test);
        Input.Click(0, new Vector3(30, Screen.height - 80, 0));
        Frame();
        Assert.Equal(3.25f, test.test);
    }
}
