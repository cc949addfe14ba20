/*
 * Runs a garage screen that shows one of 15 cars at a time, lets the player step through or pick
 * cars, and unlocks them either by spending EarnedVDollar or once the CarKM distance passes a
 * per-car target. Unlock flags are PlayerPrefs keys made from the shown label with spaces removed,
 * so carName and carNo must stay in step. Switching cars slides the info bar out and back in,
 * refilling it for the new car between the two tweens.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectGarage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static CarSelectGarage Instance;
    public MenuManager menuManager;
    public GameObject[] carList;
    public int carNo;
    public Text carName;
    public int[] carPrice;
    public MeshRenderer[] carBody; public Text carPriceTxt;
    public GameObject carPriceInfo;
    public GameObject PopInsufficient;
    public GameObject popCongratulation;
    public GameObject carInfoBar;
    public string[] carSpeed;
    public Text txtCarSpeed;
    public Text txtMoney;
    public Image imgBarSpeed;
    public float[] barSpeedVal;
    public int carPriceRemaining;
    public float CarTotalKmBuy;
    public GameObject carUnlockBar;
    public Button btnUnlockCar;

    public GameObject popUnlock;
    public GameObject popInsufficent;

    private int carSelected;

    private int xP;
    private int idAnimation;

    public float[] BuyCarKm;
    public Text BuyCarkmTxt;
    public Text TotalKM;
    public GameObject PicColorObj;

    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        // First run: without both keys the first car is saved as the selection, so the lookups
        // below have values.
        if (!PlayerPrefs.HasKey("SelectedCar") || !PlayerPrefs.HasKey("SelectedCarName"))
        {
            PlayerPrefs.SetInt("SelectedCar", 0);
            PlayerPrefs.SetString("SelectedCarName", "Car 1");
        }
        carList[PlayerPrefs.GetInt("SelectedCar")].SetActive(true);
        carName.text = PlayerPrefs.GetString("SelectedCarName");
        carNo = PlayerPrefs.GetInt("SelectedCar");
        // carInfo reads the carNo field and carName, so it runs once both hold the saved car.
        carInfo(PlayerPrefs.GetInt("SelectedCar"));
        TotalKM.text = PlayerPrefs.GetFloat("CarKM").ToString("F2");
        // Uses the distance target of the saved car.
        check_carUnlock();
    }
    private void Update()
    {
        
        
    }
    public void CarSelectionStart()
    {
        carName.text = "Car " + (carNo + 1).ToString();
    }
    /// <summary>
    /// check_carUnlock runs before carNo changes, so it tests the car being left. The index wraps
    /// from 14 to 0, so carList must hold at least 15 entries.
    /// </summary>
    public void nextCar()
    {
        check_carUnlock();
        LeanTween.cancel(idAnimation);
        MoveOutAnimation();
        carList[carNo].SetActive(false);
        carNo++;
        if (carNo == 15)
        {
            carNo = 0;
        }
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();
    }
    /// <summary>
    /// Keeps the tween id so the next switch can cancel it. Callers change carNo right after
    /// starting this tween, so MoveInAnimation, run on completion, fills the bar for the newly
    /// shown car.
    /// </summary>
    void MoveOutAnimation()
    {
        idAnimation = LeanTween.value(carInfoBar, carInfoBar.GetComponent<RectTransform>().anchoredPosition, carInfoBar.GetComponent<MoveUI>().startPost, 0.5f).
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
    /// cancelAll stops every running LeanTween, including popup scale tweens, not just the info-bar
    /// slide. The index wraps from 0 to 14.
    /// </summary>
    public void prevCar()
    {
        check_carUnlock();
        LeanTween.cancelAll();
        MoveOutAnimation();
        carList[carNo].SetActive(false);
        carNo--;
        if (carNo == -1)
        {
            carNo = 14;
        }
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();
    }
    /// <summary>
    /// no is used as a list index with no range check; the label shows no + 1, e.g. 4 becomes Car
    /// 5.
    /// </summary>
    public void carSelectionBtn(int no)
    {
        LeanTween.cancel(idAnimation);
        MoveOutAnimation();
        check_carUnlock();
        carList[carNo].SetActive(false);
        carNo = no;
        carList[carNo].SetActive(true);
        carName.text = "Car " + (carNo + 1).ToString();

    }

    /// <summary>
    /// The unlock key is the label without spaces, e.g. Car 3 gives Car3. The first car always
    /// counts as unlocked; locked cars show the unlock bar with price and distance target.
    /// </summary>
    public void carInfo(int CarNo)
    {
        txtCarSpeed.text = carSpeed[carNo].ToString();
        BuyCarkmTxt.text = BuyCarKm[carNo].ToString();
        imgBarSpeed.fillAmount = barSpeedVal[carNo];
        carPriceRemaining = carPrice[carNo] - PlayerPrefs.GetInt("EarnedVDollar");
        CarTotalKmBuy = BuyCarKm[carNo];
        
            if (carNo == 0 || PlayerPrefs.GetInt(carName.text.Replace(" ", string.Empty))==1)
            {

                carUnlockBar.SetActive(false);
                PicColorObj.SetActive(true);
            }
            else
            {
                carUnlockBar.SetActive(true);
            PicColorObj.SetActive(false);
            carPriceTxt.text = carPrice[carNo].ToString();
                BuyCarkmTxt.text = BuyCarKm[carNo].ToString();

        }

    }
    /// <summary>
    /// Works out carPriceRemaining afresh for the car shown, from the balance now.
    /// </summary>
    public void carUnlock()
    {
        carPriceRemaining = carPrice[carNo] - PlayerPrefs.GetInt("EarnedVDollar");
        // Below 1 means the balance covers the price, e.g. price 500 and balance 500 give 0.
        if (carPriceRemaining < 1)
        {
            // Takes off the full price, not the remainder; after the check above the balance
            // can't go below zero.
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - carPrice[carNo]);
            PlayerPrefs.SetInt(carName.text.Replace(" ", string.Empty), 1);
            popUnlock.SetActive(true);
            LeanTween.scale(popUnlock, new Vector3(1f, 1f, 1f), 0.4f).setOnComplete(SetAlphaPopUnlock).setEase(LeanTweenType.easeSpring);
            carUnlockBar.SetActive(false);
            PicColorObj.SetActive(true);
            txtMoney.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();


        }
        else
        {
            popInsufficent.SetActive(true);
            LeanTween.scale(popInsufficent, new Vector3(1f, 1f, 1f), 0.4f).setOnComplete(SetAlphaPopInsufficient).setEase(LeanTweenType.easeSpring);
        }
    }
    /// <summary>
    /// Passes only when the stored distance is strictly greater, e.g. target 10 and total 10.5
    /// unlock, total 10 does not. The color picker is left as it is.
    /// </summary>
    public void check_carUnlock()
    {
        // Target of the car shown, whose name is the unlock key.
        if(BuyCarKm[carNo]< PlayerPrefs.GetFloat("CarKM"))
        {
            PlayerPrefs.SetInt(carName.text.Replace(" ", string.Empty), 1);
            carUnlockBar.SetActive(false);
        }
    }
    /// <summary>
    /// Sets the popup image alpha to 0.4 once its scale tween ends; SetAlphaPopInsufficient does
    /// the same for the other popup.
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
    /// A car counts as unlocked only when its key holds 1. Otherwise the saved car is restored
    /// before closing; if unlocked, the shown index and label become the saved selection.
    /// </summary>
    public void carGarageBack()
    {
        if (PlayerPrefs.GetInt(carName.text.Replace(" ", string.Empty)) != 1)
        {
            // The locked car is hidden and the saved car shown again.
            carList[carNo].SetActive(false);
            carName.text = PlayerPrefs.GetString("SelectedCarName");
            carNo = PlayerPrefs.GetInt("SelectedCar");
            carList[carNo].SetActive(true);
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
