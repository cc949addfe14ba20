/*
 * Runs metro and monorail rides at entry triggers. When an object named MainBody enters, the
 * entry's name sets selection flags that are static and so shared by every instance, and enables
 * the ride popup. Ride then either starts a slow wait bar or, once the train holds that station's
 * exact coordinate, fills the bar and half a second later switches to the train camera. Update
 * keeps polling while the wait text is visible, and swaps cameras back when the train controller's
 * station count reaches 5 (metro) or 3 (monorail). While IsmetroStart is set, the fuel bar pauses
 * its drain.
 */
using UnityEngine;
using UnityEngine.UI;

public class SiteSeenManager : MonoBehaviour
{
    /// <summary>
    /// startMetro and startMono activate trainCamera and deactivate this one; the arrival checks in
    /// Update and TrainExit reverse that.
    /// </summary>
    public Camera mainCamera;

    public Camera trainCamera;

    /// <summary>
    /// Its MetroController.stationCnt ends the ride at 5, and its exact local z decides whether it
    /// stands at the selected metro station.
    /// </summary>
    public GameObject metroTrain;

    /// <summary>
    /// Whether this text is active doubles as the waiting state: Update polls for the train only
    /// while it is shown, and the landmark entries show it too.
    /// </summary>
    public Text txtWaitForTrain;

    /// <summary>
    /// btnGetRide's child Text cycles between Get Ride, Cancel Ride and Buy; btnClose is hidden
    /// while a wait runs and shown again on start or cancel.
    /// </summary>
    public Button btnClose, btnGetRide;

    /// <summary>
    /// Fill between 0 and 1, driven by LeanTween value tweens and reset to 0 when a ride starts or
    /// a wait is cancelled.
    /// </summary>
    public Image imgTrainLoading;

    public bool startMetroRide;

    /// <summary>
    /// Entering a metro entry sets one of these and clears the other two, so at most one metro
    /// station is selected at a time. Metro entries clear the mono flags too.
    /// </summary>
    private static bool metroSt1 = false, metroSt2 = false, metroSt3 = false;

    /// <summary>
    /// Fill captured when a wait begins, so the long tween climbs from where the bar already is
    /// instead of from 0.
    /// </summary>
    private float currentVal;

    /// <summary>
    /// trainWaitLoading keeps repeated calls from stacking new long tweens; metroStarted keeps the
    /// per-frame polling from scheduling startMetro again once the train is there, and only a metro
    /// entry clears it.
    /// </summary>
    private bool trainWaitLoading , metroStarted;

    /// <summary>
    /// Counts calls to getMetroRide and getMonoRide, from Ride presses and from Update's per-frame
    /// polling alike; the cancel methods act only once it exceeds 1.
    /// </summary>
    private int rideBtnCnt;

    void Start()
    {

    }

    void Update()
    {

        // Polling every frame here lets the ride start in the first frame the train holds the
        // station coordinate.
        if (txtWaitForTrain.gameObject.activeSelf)
        {

            if (metroSt1 || metroSt2 || metroSt3)
            {
                getMetroRide();
            }

            if (monoSt1 || monoSt2)
            {
                getMonoRide();
            }
        }

        // Metro arrival: at a station count of 5 the view returns to the main camera, and
        // resetting the count to 0 keeps this block from firing again next frame.
        if (metroTrain.GetComponent<MetroController>().stationCnt == 5)
        {

            trainCamera.gameObject.SetActive(false);
            mainCamera.gameObject.SetActive(true);
            SiteSeenManager.IsmetroStart = false;
            GameHandle.Instance.trainExitImg.SetActive(false);
            GameHandle.Instance.PlayareaScreenObj.SetActive(true);
            metroTrain.GetComponent<MetroController>().stationCnt = 0;
            startMetroRide = false;

        }

        // Monorail arrival works the same way at a count of 3.
        if (monoTrain.GetComponent<MonoController>().stationCnt == 3)
        {

            trainCamera.gameObject.SetActive(false);
            mainCamera.gameObject.SetActive(true);
            GameHandle.Instance.trainExitImg.SetActive(false);
            GameHandle.Instance.PlayareaScreenObj.SetActive(true);
            monoTrain.GetComponent<MonoController>().stationCnt = 0;
            startMonoRide = false;
            SiteSeenManager.IsmetroStart = false;
        }
    }

    /// <summary>
    /// Branches on this object's own name, so one script can serve every entry; only a collider
    /// named MainBody triggers anything, and unlisted entry names fall through.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "MainBody")
        {

            if (this.gameObject.name == "MetroEntry1" || this.gameObject.name == "MetroEntry2" || this.gameObject.name == "MetroEntry3" ||      this.gameObject.name == "MonoEntry1" || this.gameObject.name == "MonoEntry2" || this.gameObject.name == "KhalifaEntry" || this.gameObject.name == "BurjAlArabEntry") 
            {

                // The popup's MoveUIAnimation is enabled here and disabled again, after MoveUIOut,
                // by closePopUp, startMetro, startMono and the cancel methods, so each entry
                // re-enables it.
                popMetroRide.GetComponent<MoveUIAnimation>().enabled = true;

                if (this.gameObject.name == "MetroEntry1")
                {

                    metroSt1 = true;
                    metroSt2 = false;
                    metroSt3 = false;
                    // startMetro leaves metroStarted true, so re-entering a metro entry is what
                    // allows the next start.
                    metroStarted = false;
                    monoSt1 = monoSt2 = false;
                    txtWaitForTrain.text = "Just wait a while, metro is coming to your station";

                }
                if (this.gameObject.name == "MetroEntry2")
                {

                    metroSt1 = false;
                    metroSt2 = true;
                    metroSt3 = false;
                    metroStarted = false;
                    monoSt1 = monoSt2 = false;
                    txtWaitForTrain.text = "Just wait a while, metro is coming to your station";

                }
                if (this.gameObject.name == "MetroEntry3")
                {

                    metroSt1 = false;
                    metroSt2 = false;
                    metroSt3 = true;
                    metroStarted = false;
                    monoSt1 = monoSt2 = false;
                    txtWaitForTrain.text = "Just wait a while, metro is coming to your station";
                    
                }

                // Monorail entries mirror the metro ones and clear monoStarted for the same
                // reason.
                if (this.gameObject.name == "MonoEntry1")
                {
                    Debug.Log("MonoEntry1");
                    monoSt1 = true;
                    monoSt2 = false;
                    monoStarted = false;
                    metroSt1 = metroSt2 = metroSt3 = false;
                    txtWaitForTrain.text = "Just wait a while, mono rail is coming to your station";

                }

                if (this.gameObject.name == "MonoEntry2")
                {

                    monoSt1 = false;
                    monoSt2 = true;
                    monoStarted = false;
                    metroSt1 = metroSt2 = metroSt3 = false;
                    txtWaitForTrain.text = "Just wait a while, mono rail is coming to your station";

                }

                if (this.gameObject.name == "KhalifaEntry")
                {

                    // These landmark entries clear the station flags, so Ride does nothing for them.
                    // They only relabel the button to "Buy".
                    khalifa = true;
                    metroSt1 = metroSt2 = metroSt3 = monoSt1 = monoSt2 = false;
                    txtWaitForTrain.text = "Welome...";
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnGetRide.GetComponentInChildren<Text>().text = "Buy";

                }

                if (this.gameObject.name == "BurjAlArabEntry")
                {

                    burjAlArab = true;
                    metroSt1 = metroSt2 = metroSt3 = monoSt1 = monoSt2 = false;
                    txtWaitForTrain.text = "Welome...";
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnGetRide.GetComponentInChildren<Text>().text = "Buy";

                }
            } 
        }
    }

    /// <summary>
    /// Dismisses the popup and hides the wait text, which also stops Update's polling; station
    /// flags, the counter and any running fill tween are not touched here.
    /// </summary>
    public void closePopUp()
    {
        popMetroRide.GetComponent<MoveUIAnimation>().MoveUIOut();
        popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
        txtWaitForTrain.gameObject.SetActive(false);
        btnGetRide.GetComponentInChildren<Text>().text = "Get Ride";
    }

    /// <summary>
    /// Trace: with no train present, the first press takes the counter to 1, shows Cancel Ride and
    /// starts the wait, and the cancel step skips because 1 is not over 1. Polling then raises the
    /// counter each frame, so the next press cancels, and CancelInvoke also drops a start already
    /// scheduled. If the train is already there on the first press, the start is scheduled and goes
    /// ahead.
    /// </summary>
    public void Ride()
    {

        if (metroSt1 || metroSt2 || metroSt3)
        {

            getMetroRide();
            cancelMetroWait();
        }

        if (monoSt1 || monoSt2)
        {

            getMonoRide();
            cancelMonoWait();
        }
    }

    /// <summary>
    /// Monorail stations are tested on local x, 255 for monoSt1 and 1532 for monoSt2, with exact
    /// float equality, so the start fires only in a frame when the train holds that value exactly.
    /// </summary>
    private void getMonoRide()
    {

        rideBtnCnt++;

        if (monoSt1)
        {

            if (monoTrain.transform.localPosition.x == 255 && !monoStarted)
            {
                monoStarted = true;
                // A bar that is not yet full is finished in 0.5 seconds, the same delay as the
                // Invoke, so it reaches 1 as startMono runs.
                if (imgTrainLoading.GetComponent<Image>().fillAmount != 1)
                {
                    LeanTween.value(imgTrainLoading.gameObject, imgTrainLoading.GetComponent<Image>().fillAmount, 1f, 0.5f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                }
                Invoke("startMono", 0.5f);
            }
            else
            {
                // Without this guard, the per-frame polling would start another 130-second tween
                // every frame.
                if (!trainWaitLoading)
                {
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnClose.gameObject.SetActive(false);
                    btnGetRide.GetComponentInChildren<Text>().text = "Cancel Ride";
                    currentVal = imgTrainLoading.GetComponent<Image>().fillAmount;
                    // Climbs from currentVal to 1 over 130 seconds; e.g. from 0.35 it gains 0.65,
                    // about 0.005 per second.
                    LeanTween.value(imgTrainLoading.gameObject, currentVal, 1f, 130f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                    trainWaitLoading = true;
                }
            }

        }

        if (monoSt2)
        {
            if (monoTrain.transform.localPosition.x == 1532 && !monoStarted)
            {
                monoStarted = true;
                if (imgTrainLoading.GetComponent<Image>().fillAmount != 1)
                {
                    LeanTween.value(imgTrainLoading.gameObject, imgTrainLoading.GetComponent<Image>().fillAmount, 1f, 0.5f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                }
                Invoke("startMono", 0.5f);
            }
            else
            {
                if (!trainWaitLoading)
                {
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnClose.gameObject.SetActive(false);
                    btnGetRide.GetComponentInChildren<Text>().text = "Cancel Ride";
                    currentVal = imgTrainLoading.GetComponent<Image>().fillAmount;
                    LeanTween.value(imgTrainLoading.gameObject, currentVal, 1f, 130f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                    trainWaitLoading = true;
                }
            }

        }
    }

    /// <summary>
    /// Same flow as getMonoRide, but stations are tested on local z (0, 503, 870) and the wait
    /// tween lasts 50 seconds.
    /// </summary>
    private void getMetroRide()
    {

        rideBtnCnt++;

        
        if (metroSt1 == true)
        {
            if (metroTrain.transform.localPosition.z == 0 && !metroStarted)
            {
                metroStarted = true;
                if (imgTrainLoading.GetComponent<Image>().fillAmount != 1)
                {
                    LeanTween.value(imgTrainLoading.gameObject, imgTrainLoading.GetComponent<Image>().fillAmount, 1f, 0.5f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                }
                Invoke("startMetro", 0.5f);
            }
            else
            {
                if (!trainWaitLoading)
                {
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnClose.gameObject.SetActive(false);
                    btnGetRide.GetComponentInChildren<Text>().text = "Cancel Ride";
                    currentVal = imgTrainLoading.GetComponent<Image>().fillAmount;
                    // From a fill of 0 the bar gains 0.02 per second and is full after 50 seconds
                    // unless the train arrives first.
                    LeanTween.value(imgTrainLoading.gameObject, currentVal, 1f, 50f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                    trainWaitLoading = true;
                }
            }
        }
        if (metroSt2 == true)
        {
            if (metroTrain.transform.localPosition.z == 503 && !metroStarted)
            {
                metroStarted = true;
                if (imgTrainLoading.GetComponent<Image>().fillAmount != 1)
                {
                    LeanTween.value(imgTrainLoading.gameObject, imgTrainLoading.GetComponent<Image>().fillAmount, 1f, 0.5f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                }
                Invoke("startMetro", 0.5f);
            }
            else
            {
                if (!trainWaitLoading)
                {
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnClose.gameObject.SetActive(false);
                    btnGetRide.GetComponentInChildren<Text>().text = "Cancel Ride";
                    currentVal = imgTrainLoading.GetComponent<Image>().fillAmount;
                    LeanTween.value(imgTrainLoading.gameObject, currentVal, 1f, 50f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                    trainWaitLoading = true;
                }
            }
        }
        if (metroSt3 == true)
        {
            if (metroTrain.transform.localPosition.z == 870 && !metroStarted)
            {
                metroStarted = true;
                if (imgTrainLoading.GetComponent<Image>().fillAmount != 1)
                {
                    LeanTween.value(imgTrainLoading.gameObject, imgTrainLoading.GetComponent<Image>().fillAmount, 1f, 0.5f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                }
                Invoke("startMetro", 0.5f);
            }
            else
            {
                if (!trainWaitLoading)
                {
                    txtWaitForTrain.gameObject.SetActive(true);
                    btnClose.gameObject.SetActive(false);
                    btnGetRide.GetComponentInChildren<Text>().text = "Cancel Ride";
                    currentVal = imgTrainLoading.GetComponent<Image>().fillAmount;
                    LeanTween.value(imgTrainLoading.gameObject, currentVal, 1f, 50f).setOnUpdate((float val) =>
                    {
                        imgTrainLoading.GetComponent<Image>().fillAmount = val;
                    });
                    trainWaitLoading = true;
                }
            }
        }
        
    }

    /// <summary>
    /// Reached through Invoke by its name string, and CancelInvoke in cancelMetroWait uses the same
    /// string, so a rename must update both.
    /// </summary>
    private void startMetro()
    {

        startMetroRide = true;
        IsmetroStart = true;
        GameHandle.Instance.PlayareaScreenObj.SetActive(false);
        popMetroRide.GetComponent<MoveUIAnimation>().MoveUIOut();
        trainCamera.gameObject.SetActive(true);
        mainCamera.gameObject.SetActive(false);
        GameHandle.Instance.trainExitImg.SetActive(true);
        popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
        txtWaitForTrain.gameObject.SetActive(false);
        btnClose.gameObject.SetActive(true);
        btnGetRide.GetComponentInChildren<Text>().text = "Get Ride";
        imgTrainLoading.GetComponent<Image>().fillAmount = 0f;
        // Cancelling the long wait tween keeps it from refilling the bar after the reset to 0.
        LeanTween.cancel(imgTrainLoading.gameObject);
        trainWaitLoading = false;
        rideBtnCnt = 0;
        // Clearing the station flags ends both Update's polling and Ride's path into getMetroRide
        // until another entry is touched.
        metroSt1 = false;
        metroSt2 = false;
        metroSt3 = false;

    }

    /// <summary>
    /// Resets the ride to idle only when the counter is over 1, so a first Ride press never gets
    /// past this check.
    /// </summary>
    private void cancelMetroWait()
    {

        if (rideBtnCnt > 1)
        {

            rideBtnCnt = 0;
            CancelInvoke("startMetro");
            IsmetroStart = false;
            GameHandle.Instance.PlayareaScreenObj.SetActive(true);
            metroTrain.GetComponent<MetroController>().stationCnt = 0;
            startMetroRide = false;
            GameHandle.Instance.trainExitImg.SetActive(false);
            popMetroRide.GetComponent<MoveUIAnimation>().MoveUIOut();
            popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
            txtWaitForTrain.gameObject.SetActive(false);
            btnClose.gameObject.SetActive(true);
            btnGetRide.GetComponentInChildren<Text>().text = "Get Ride";
            imgTrainLoading.GetComponent<Image>().fillAmount = 0f;
            LeanTween.cancel(imgTrainLoading.gameObject);
            trainWaitLoading = false;
            metroSt1 = false;
            metroSt2 = false;
            metroSt3 = false;
        }
    }

    //Mono

    public GameObject monoTrain;

    /// <summary>
    /// Monorail counterparts of startMetroRide and metroStarted; monoStarted is cleared only by a
    /// monorail entry.
    /// </summary>
    public bool startMonoRide, monoStarted;

    /// <summary>
    /// Static like the metro flags; a monorail entry sets one and clears the other, and every other
    /// entry type clears both.
    /// </summary>
    private static bool monoSt1 = false, monoSt2 = false;

    /// <summary>
    /// Set by startMetro and startMono; cleared on arrival, cancel and TrainExit. VehicleFuelBar
    /// skips its fuel drain while it is true.
    /// </summary>
    public static bool IsmetroStart = false;

    private static bool khalifa = false, burjAlArab = false;

    /// <summary>
    /// One popup shared by the metro, monorail and landmark entries.
    /// </summary>
    public GameObject popMetroRide;

    /// <summary>
    /// Monorail version of startMetro, with the same name-string coupling between Invoke and
    /// cancelMonoWait.
    /// </summary>
    private void startMono()
    {

        startMonoRide = true;
        IsmetroStart = true;
        GameHandle.Instance.PlayareaScreenObj.SetActive(false);
        popMetroRide.GetComponent<MoveUIAnimation>().MoveUIOut();
        trainCamera.gameObject.SetActive(true);
        mainCamera.gameObject.SetActive(false);
        GameHandle.Instance.trainExitImg.SetActive(true);
        popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
        txtWaitForTrain.gameObject.SetActive(false);
        btnClose.gameObject.SetActive(true);
        btnGetRide.GetComponentInChildren<Text>().text = "Get Ride";
        imgTrainLoading.GetComponent<Image>().fillAmount = 0f;
        LeanTween.cancel(imgTrainLoading.gameObject);
        trainWaitLoading = false;
        rideBtnCnt = 0;
        monoSt1 = false;
        monoSt2 = false;

    }

    /// <summary>
    /// Same counter rule as cancelMetroWait, but it resets the MonoController station count
    /// instead.
    /// </summary>
    private void cancelMonoWait()
    {

        if (rideBtnCnt > 1)
        {

            rideBtnCnt = 0;
            CancelInvoke("startMono");
            IsmetroStart = false;
            GameHandle.Instance.PlayareaScreenObj.SetActive(true);
            GameHandle.Instance.trainExitImg.SetActive(false);
            monoTrain.GetComponent<MonoController>().stationCnt = 0;
            startMonoRide = false;
            popMetroRide.GetComponent<MoveUIAnimation>().MoveUIOut();
            popMetroRide.GetComponent<MoveUIAnimation>().enabled = false;
            txtWaitForTrain.gameObject.SetActive(false);
            btnClose.gameObject.SetActive(true);
            btnGetRide.GetComponentInChildren<Text>().text = "Get Ride";
            imgTrainLoading.GetComponent<Image>().fillAmount = 0f;
            LeanTween.cancel(imgTrainLoading.gameObject);
            trainWaitLoading = false;
            monoSt1 = false;
            monoSt2 = false;
        }
    }

    /// <summary>
    /// Manual exit: returns to the main camera and clears IsmetroStart; ride flags and station
    /// counts are left unchanged here.
    /// </summary>
    public void TrainExit() {

        trainCamera.gameObject.SetActive(false);
        mainCamera.gameObject.SetActive(true);
        SiteSeenManager.IsmetroStart = false;
        GameHandle.Instance.PlayareaScreenObj.SetActive(true);
        GameHandle.Instance.trainExitImg.SetActive(false);
    }
}
