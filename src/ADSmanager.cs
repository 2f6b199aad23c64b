/*
 * Runs one startup ad sequence as a coroutine: it turns off four ad networks, initializes the SDK,
 * reports on infoTXT whether ad type 128 has loaded, and then shows that ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AppodealAds.Unity.Api;
using UnityEngine.UI;

public class ADSmanager : MonoBehaviour
{
    public Text infoTXT;
    void Awake()
    {
      
    }
    void Start()
    {
        StartCoroutine("ADSApp");
    }

    void Update()
    {

    }

    IEnumerator ADSApp()
    {
        Appodeal.disableNetwork("unity_ads");
        Appodeal.disableNetwork("inmobi");
        Appodeal.disableNetwork("startapp");
        Appodeal.disableNetwork("mmedia");
        // The waits are fixed delays, not load callbacks, so the status text reflects only what
        // loaded within two seconds of initialize.
        yield return new WaitForSeconds(1);
        Appodeal.initialize("YOUR_APPODEAL_APP_KEY", 128);
        yield return new WaitForSeconds(2);

        if (Appodeal.isLoaded(128))
        {
            infoTXT.text = "Загружено";
        }
        if (!Appodeal.isLoaded(128))
        {
            infoTXT.text = "Не загружено";
        }
        yield return new WaitForSeconds(3);
        Appodeal.show(128);
    }
}
