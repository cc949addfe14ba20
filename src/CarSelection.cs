/*
 * Drives the main car-selection screen for ten cars: stepping through or picking cars, showing
 * speed and price, and unlocking by XP, by a stored flag or by spending EarnedVDollar. Each car's
 * unlock flag is a PlayerPrefs key taken from carPlayerPrefsName at the car's index. Switching
 * cars slides the info bar out and back with LeanTween, refilling it for the new carNo in between.
 * Separately, Update polls the carSelect preference every frame and, when that car's condition
 * holds, hands the choice to one car object's Customizations component. Leaving either saves the
 * shown car or restores the saved selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour
{
    public MenuManager menuManager;
    public GameObject[] carList;
    public int carNo;
    public Text carName;
    public int[] carPrice;
    /// <summary>
    /// XP needed per car, matched by index with carPrice and carPlayerPrefsName.
    /// </summary>
    public int[] carXPPrice;
    public string[] carPlayerPrefsName;
    public Customizations[] customizations;
    public MeshRenderer[] carBody; public ColorPicker colorPicker;
    public Text carPriceTxt; public Text carXPPriceTxt;
    public GameObject carPriceInfo;
    public GameObject PopInsufficient;
    public GameObject popCongratulation;
    public GameObject CarBuyBtn;
    public GameObject carInfoBar;
    public string[] carSpeed;
    public Text txtCarSpeed;
    public Image imgBarSpeed;
    public float[] barSpeedVal;
    public int carPriceRemaining; public int carXpRemaining;

    public GameObject carUnlockBar;
    public Button btnUnlockCar;

    public GameObject popUnlock;
    public GameObject popInsufficent;

    public Text txtXp;
    /// <summary>
    /// Update reaches these by fixed pairings, not in name order, e.g. carSelect 1 uses car_2 and
    /// carSelect 6 uses car_1.
    /// </summary>
    public GameObject car_1;
    public GameObject car_2;
    public GameObject car_3;
    public GameObject car_4;
    public GameObject car_5;
    public GameObject car_6;
    public GameObject car_7;
    public GameObject car_8;
    public GameObject car_9;
    public GameObject car_10;

    private int carSelected;

    private int xP;
    private int idAnimation;
    private void Start()
    {
        // Without both selection keys, the first car and label Car 1 are saved as the selection.
        if (!PlayerPrefs.HasKey("SelectedCar") || !PlayerPrefs.HasKey("SelectedCarName"))
        {
            PlayerPrefs.SetInt("SelectedCar", 0);
            PlayerPrefs.SetString("SelectedCarName", "Car 1");
        }
        carNo = PlayerPrefs.GetInt("SelectedCar");
        // carInfo reads the carNo field, so it runs once carNo holds the saved car.
        carInfo(PlayerPrefs.GetInt("SelectedCar"));
        // Update compares against this cached value, so XP earned later isn't seen by those checks
        // until Start runs again.
        xP = PlayerPrefs.GetInt("xP");
        carList[PlayerPrefs.GetInt("SelectedCar")].SetActive(true);
        carName.text = PlayerPrefs.GetString("SelectedCarName");
    }
    /// <summary>
    /// Runs every frame: carSelect 1 always applies; 2 to 10 apply only when the car's own
    /// PlayerPrefs flag is 1 or the cached xP reaches its threshold, rising from 75 to 3500. Each
    /// applied case writes carpp and calls chkSelectingCar on the mapped car object, also storing
    /// that component into customizations. Any other carSelect value does nothing.
    /// </summary>
    private void Update()
    {
        carSelected = PlayerPrefs.GetInt("carSelect");
        if (carSelected == 1)
        {
            PlayerPrefs.SetInt("carpp", 1);
            customizations[0] = car_2.GetComponent<Customizations>();
            customizations[0].chkSelectingCar();
        }

        else if (carSelected == 2)
        {
            // e.g. with no purchase flag, xP 80 passes the 75 threshold and xP 60 does not.
            int purchsdSirralog = PlayerPrefs.GetInt("purchsdSirralog");
            if (purchsdSirralog == 1 || xP >= 75)
            {
                PlayerPrefs.SetInt("carpp", 2);
                customizations[1] = car_5.GetComponent<Customizations>();
                customizations[1].chkSelectingCar();
            }
        }

        else if (carSelected == 3)
        {
            int car6 = PlayerPrefs.GetInt("car6");
            if (car6 == 1 || xP >= 230)
            {
                PlayerPrefs.SetInt("carpp", 3);
                customizations[2] = car_7.GetComponent<Customizations>();
                customizations[2].chkSelectingCar();
            }
        }
        else if (carSelected == 4)
        {
            int car7 = PlayerPrefs.GetInt("car7");
            if (car7 == 1 || xP >= 400)
            {
                PlayerPrefs.SetInt("carpp", 4);
                customizations[3] = car_6.GetComponent<Customizations>();
                customizations[3].chkSelectingCar();
            }
        }
        else if (carSelected == 5)
        {
            int purchsdCusata = PlayerPrefs.GetInt("purchsdCusata");
            if (purchsdCusata == 1 || xP >= 700)
            {
                PlayerPrefs.SetInt("carpp", 5);
                customizations[4] = car_3.GetComponent<Customizations>();
                customizations[4].chkSelectingCar();
            }
        }
        else if (carSelected == 6)
        {
            int car11 = PlayerPrefs.GetInt("car11");
            if (car11 == 1 || xP >= 1050)
            {
                PlayerPrefs.SetInt("carpp", 6);
                customizations[5] = car_1.GetComponent<Customizations>();
                customizations[5].chkSelectingCar();
            }
        }
        else if (carSelected == 7)
        {
            int purchsdNumati = PlayerPrefs.GetInt("purchsdNumati");
            if (purchsdNumati == 1 || xP >= 1500)
            {
                PlayerPrefs.SetInt("carpp", 7);
                customizations[6] = car_9.GetComponent<Customizations>();
                customizations[6].chkSelectingCar();
            }
        }
        else if (carSelected == 8)
        {
            int car8 = PlayerPrefs.GetInt("car8");
            if (car8 == 1 || xP >= 2050)
            {
                PlayerPrefs.SetInt("carpp", 8);
                customizations[7] = car_10.GetComponent<Customizations>();
                customizations[7].chkSelectingCar();
            }
        }
        else if (carSelected == 9)
        {
            int car9 = PlayerPrefs.GetInt("car9");
            if (car9 == 1 || xP >= 2650)
            {
                PlayerPrefs.SetInt("carpp", 9);
                customizations[8] = car_8.GetComponent<Customizations>();
                customizations[8].chkSelectingCar();
            }
        }
        else if (carSelected == 10)
        {
            int car10 = PlayerPrefs.GetInt("car10");
            if (car10 == 1 || xP >= 3500)
            {
                PlayerPrefs.SetInt("carpp", 10);
                customizations[9] = car_4.GetComponent<Customizations>();
                customizations[9].chkSelectingCar();
            }
        }
    }
    /// <summary>
    /// Refreshes label and price panel for carNo without any animation.
    /// </summary>
    public void CarSelectionStart()
    {
        carName.text = "Car " + (carNo + 1).ToString();
        carPriceInfoM(carNo);
    }
    /// <summary>
    /// The index wraps from 9 to 0, so carList needs at least 10 entries; unlike prevCar, only the
    /// info-bar tween is cancelled.
    /// </summary>
    public void nextCar()
    {
        LeanTween.cancel(idAnimation);
        MoveOutAnimation();
        carList[carNo].SetActive(false);
        carNo++;
        if (carNo == 10)
        {
            carNo = 0;
        }
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();
    }
    /// <summary>
    /// The stored id lets nextCar and carSelectionBtn cancel this slide; its completion runs
    /// MoveInAnimation, which refills the bar for whatever carNo holds then.
    /// </summary>
    void MoveOutAnimation()
    {
        idAnimation=LeanTween.value(carInfoBar, carInfoBar.GetComponent<RectTransform>().anchoredPosition, carInfoBar.GetComponent<MoveUI>().startPost, 0.5f).
            setEase(LeanTweenType.easeInBack).setOnUpdate((Vector2 val) =>
            {
                carInfoBar.GetComponent<RectTransform>().anchoredPosition = val;
            }).setOnComplete(MoveInAnimation).id;
    }
    void MoveInAnimation()
    {
        carInfo(carNo);
        LeanTween.value(carInfoBar, carInfoBar.GetComponent<RectTransform>().anchoredPosition, carInfoBar.GetComponent<MoveUI>().lastPost, 0.5f).
            setEase(LeanTweenType.easeOutBack).setOnUpdate((Vector2 val) =>
            {
                carInfoBar.GetComponent<RectTransform>().anchoredPosition = val;
            });
    }
    /// <summary>
    /// cancelAll stops every LeanTween in the scene, including popup scaling. The index wraps from
    /// 0 to 9.
    /// </summary>
    public void prevCar()
    {
        LeanTween.cancelAll();
        MoveOutAnimation();
        carList[carNo].SetActive(false);
        carNo--;
        if (carNo == -1)
        {
            carNo = 9;
        }
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();
    }
    /// <summary>
    /// no is used as an index with no range check; the label shows no + 1.
    /// </summary>
    public void carSelectionBtn(int no)
    {
        LeanTween.cancel(idAnimation);
        MoveOutAnimation();
        carList[carNo].SetActive(false);
        carNo = no;
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();
    }

    /// <summary>
    /// Stats come from the carNo field while the unlock key comes from the CarNo parameter; every
    /// call shown passes the current car, so they match. Meeting the XP price writes the flag, so
    /// the unlock stays stored. e.g. XP price 400 with xP 420 gives -20 and unlocks; with xP 300
    /// the bar shows 100.
    /// </summary>
    public void carInfo(int CarNo)
    {
        txtCarSpeed.text = carSpeed[carNo].ToString();
        imgBarSpeed.fillAmount = barSpeedVal[carNo];
        carPriceRemaining = carPrice[carNo] - PlayerPrefs.GetInt("EarnedVDollar");
        carXpRemaining = carXPPrice[carNo] - PlayerPrefs.GetInt("xP");
        if (carXpRemaining < 1 || carNo == 0 || PlayerPrefs.GetInt(carPlayerPrefsName[CarNo])==1)
        {
            carUnlockBar.SetActive(false);
            PlayerPrefs.SetInt(carPlayerPrefsName[CarNo], 1);
        }
        else
        {
            carUnlockBar.SetActive(true);
            carPriceTxt.text = carPrice[carNo].ToString();
            carXPPriceTxt.text = carXpRemaining.ToString();
        }

    }
    /// <summary>
    /// On success the balance label txtXp shows the new balance and the car's flag is saved as 1;
    /// otherwise the insufficient-funds popup scales in.
    /// </summary>
    public void carUnlock()
    {
        // The remainder of the car shown, from the balance now.
        carPriceRemaining = carPrice[carNo] - PlayerPrefs.GetInt("EarnedVDollar");
        if (carPriceRemaining < 1)
        {
            // Takes off the full price; the check above keeps the balance from going below zero.
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - carPrice[carNo]);
            popUnlock.SetActive(true);
            LeanTween.scale(popUnlock, new Vector3(1f, 1f, 1f), 0.4f).setOnComplete(SetAlphaPopUnlock).setEase(LeanTweenType.easeSpring);
            carUnlockBar.SetActive(false);
            txtXp.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
            PlayerPrefs.SetInt(carPlayerPrefsName[carNo], 1);
        }
        else
        {
            popInsufficent.SetActive(true);
            LeanTween.scale(popInsufficent, new Vector3(1f, 1f, 1f), 0.4f).setOnComplete(SetAlphaPopInsufficient).setEase(LeanTweenType.easeSpring);
        }
    }
    /// <summary>
    /// Sets the popup image's alpha to 0.4 once its scale tween finishes.
    /// </summary>
    void SetAlphaPopUnlock()
    {
        Color tempColor = popUnlock.GetComponent<Image>().color;
        tempColor.a = 0.4f;
        popUnlock.GetComponent<Image>().color = tempColor;
    }
    void SetAlphaPopInsufficient()
    {
        Color tempColor = popInsufficent.GetComponent<Image>().color;
        tempColor.a = 0.4f;
        popInsufficent.GetComponent<Image>().color = tempColor;
    }
    /// <summary>
    /// The parameter shadows the carNo field. A locked car shows its speed and the buy panel; an
    /// owned car hides them. In both cases chkSelectingCar runs on that car's Customizations entry
    /// and the color picker is pointed at its body renderer.
    /// </summary>
    void carPriceInfoM(int carNo)
    {
        if (PlayerPrefs.GetInt(carPlayerPrefsName[carNo]) != 1)
        {
            txtCarSpeed.text = carSpeed[carNo].ToString();
            Debug.Log("Speed: " + carSpeed[carNo].ToString());
            imgBarSpeed.fillAmount = barSpeedVal[carNo];
            carPriceInfo.SetActive(true);
            CarBuyBtn.SetActive(true);
        }
        else
        {
            carPriceInfo.SetActive(false);
            CarBuyBtn.SetActive(false);
        }
        customizations[carNo].chkSelectingCar();
        colorPicker.car = carBody[carNo];

    }
    /// <summary>
    /// e.g. balance 500 and price 500 pass, leaving 0; balance 499 shows PopInsufficient.
    /// menuManager.xpCoinVD runs after the deduction is stored.
    /// </summary>
    public void carBuy()
    {
        // Reads the live balance, as carUnlock does.
        if (PlayerPrefs.GetInt("EarnedVDollar") >= carPrice[carNo])
        {
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - carPrice[carNo]);
            menuManager.xpCoinVD();
            PlayerPrefs.SetInt(carPlayerPrefsName[carNo], 1);
            popCongratulation.SetActive(true);
            carPriceInfo.SetActive(false);
            CarBuyBtn.SetActive(false);
        }
        else
        {
            PopInsufficient.SetActive(true);
        }
    }
    /// <summary>
    /// When the shown car's flag isn't 1, the shown car is hidden and carNo and label revert to the
    /// saved selection; otherwise the shown car becomes the saved selection. The garage closes
    /// either way.
    /// </summary>
    public void carGarageBack()
    {
        if (PlayerPrefs.GetInt(carPlayerPrefsName[carNo]) != 1)
        {
            carList[carNo].SetActive(false);
            carName.text = PlayerPrefs.GetString("SelectedCarName");
            carNo = PlayerPrefs.GetInt("SelectedCar");
            menuManager.garageCloseBool(true);
        }
        else
        {
            PlayerPrefs.SetInt("SelectedCar", carNo);
            PlayerPrefs.SetString("SelectedCarName", carName.text);
            menuManager.garageCloseBool(true);
        }

    }
}
