/*
 * Keeps one persistent object that stores gold and invisibility counts and runs the shop and ads.
 * Start loads both counts from PlayerPrefs, sets up the Appodeal ad SDK after one second, and
 * keeps the object across scene loads. Update writes the counts back every frame and refreshes the
 * gold label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerManager : MonoBehaviour //Класс для обрабатывания магазина, золота и рекламы

{
    public Text GoldTxt;

    public string Power;

    public int InvisibleCount; //Количество невидимостей

    public Button SeeButton;

    public int Gold;

    public GameObject ShopPanel;

    void Start()
    {
        // The count includes this object, so a second copy loaded with a new scene destroys itself
        // and the first one stays.
        if (GameObject.FindGameObjectsWithTag("PowerManager").Length > 1) //Сохраненный PowerManager уже есть: второй не нужен
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        InvisibleCount = PlayerPrefs.GetInt("Plash");
        Gold = PlayerPrefs.GetInt("Gold");
        StartCoroutine("ADSApp");
        DontDestroyOnLoad(this.gameObject);
    }
    IEnumerator ADSApp()
    {
        AppodealAds.Unity.Api.Appodeal.disableNetwork("unity_ads");
        AppodealAds.Unity.Api.Appodeal.disableNetwork("inmobi");
        AppodealAds.Unity.Api.Appodeal.disableNetwork("startapp");
        AppodealAds.Unity.Api.Appodeal.disableNetwork("mmedia");
        yield return new WaitForSeconds(1);
        AppodealAds.Unity.Api.Appodeal.initialize("YOUR_APPODEAL_APP_KEY", 128);
    }
    /// <summary>
    /// Because the counts are saved every frame, changes made by BuyInvisible or See are stored
    /// without any separate save call.
    /// </summary>
    void Update()
    {
        PlayerPrefs.SetInt("Plash", InvisibleCount);
        PlayerPrefs.SetInt("Gold", Gold);
        GoldTxt.text = Gold.ToString();
    }
    public void DeadAds()
    {
        
         AppodealAds.Unity.Api.Appodeal.show(128);
    }
    public void OpenShop()
    {
        ShopPanel.SetActive(true);
    }
    public void CloseShop()
    {
        ShopPanel.SetActive(false);
    }

    public void BuyInvisible()
    {
        // Each invisibility costs 4 gold. With Gold 5, a purchase leaves Gold 1 and adds 1 to
        // InvisibleCount. With Gold 3, nothing changes.
        if(Gold>=4)
        {
            InvisibleCount += 1;
            Gold -= 4;
            Debug.Log("BUY!");
        }
    }

    public void SeeAds()
    {
        StartCoroutine("See");
    }
    /// <summary>
    /// The button stays disabled during the 4-second wait so presses cannot overlap. One gold is
    /// added after the wait without checking the ad's result.
    /// </summary>
    IEnumerator See()
    {
        AppodealAds.Unity.Api.Appodeal.show(128);
        SeeButton.interactable = false;
        yield return new WaitForSeconds(4);
        Gold += 1;
        SeeButton.interactable = true;
    }
}
