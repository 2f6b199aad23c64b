/*
 * Exercises the menu scene and the ad plugin: difficulty choice, the loading scene, intro and
 * saved keys, the gold shop, rewarded and start-up ads, the client factory and permission
 * callbacks. Gold and invisibility counts are read straight from PlayerPrefs. The base constructor
 * clears these before each test, so a value set before Host.Start acts as an earlier save.
 */
using System.Collections.Generic;
using AppodealAds.Unity;
using AppodealAds.Unity.Android;
using AppodealAds.Unity.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void DifficultySetsPowerAndDescription()
    {
        Host.Start();
        var menu = Get<StartSceneM>("Menu");
        // Normal is the default; each choice prints its description and 1 selects Hard.
        Assert.Equal("Normal", menu.PM.Power);
        Assert.Contains("Sophisticated", Do("choose PowerMod 1"));
        Assert.Equal("Hard", menu.PM.Power);
        Assert.Contains("Normal game mode", Do("choose PowerMod 0"));
        Do("tap StartSceneM.OpenPower");
        Assert.True(menu.PowerPanel.activeSelf);
        Do("tap StartSceneM.ClosePower");
        Assert.False(menu.PowerPanel.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheLevelThroughTheLoadingScene()
    {
        Host.Start();
        Do("tap StartSceneM.Play");
        Assert.Equal("LoadLevel", Engine.Scene);
        var slider = Get<Slider>("Slider");
        var values = new List<float>();
        // Records the slider value at each step until the level loads, capped at 20 steps; the
        // value must rise and end at 1.
        while (Engine.Scene == "LoadLevel" && values.Count < 20)
        {
            Engine.Step();
            values.Add(slider.value);
        }
        Assert.Equal("Level", Engine.Scene);
        Assert.True(values[1] > values[0] && values[^1] == 1f);
    }

    [Fact]
    public void IntroSavesAndLink()
    {
        Host.Start();
        var menu = Get<StartSceneM>("Menu");
        // OFF hides the intro and saves Proverka as 1, and DeleteKeys clears it back to 0.
        Do("tap StartSceneM.OFF");
        Assert.False(menu.Vstup.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Proverka"));
        Do("tap StartSceneM.DeleteKeys");
        Assert.Equal(0, PlayerPrefs.GetInt("Proverka"));
        Do("tap StartSceneM.ToGroup");
        Assert.Contains("OpenURL: https://community.example/group", Engine.Log);
    }

    [Fact]
    public void ShopSellsInvisibilityForFourGold()
    {
        // Seven gold buys one invisibility for four, leaving three; the second buy changes nothing
        // because three is too little.
        PlayerPrefs.SetInt("Gold", 7);
        Host.Start();
        var power = Get<PowerManager>("PowerManager");
        Assert.Equal("7", power.GoldTxt.text);
        Do("tap PowerManager.OpenShop");
        Assert.True(power.ShopPanel.activeSelf);
        Do("tap PowerManager.BuyInvisible");
        Assert.Equal((1, 3), (PlayerPrefs.GetInt("Plash"), PlayerPrefs.GetInt("Gold")));
        Do("tap PowerManager.BuyInvisible");
        Assert.Equal((1, 3), (PlayerPrefs.GetInt("Plash"), PlayerPrefs.GetInt("Gold")));
        Do("tap PowerManager.CloseShop");
        Assert.False(power.ShopPanel.activeSelf);
        // The bought count shows in the level's CountInv text.
        Do("tap StartSceneM.Play", "wait 3");
        Assert.Equal("Level", Engine.Scene);
        Assert.Equal("1", Get<Text>("CountInv").text);
        // Back in the menu, watching an ad adds one gold to make four. Only one PowerManager is
        // left after the menu reloads, and a buy then spends all four, giving two uses and zero
        // gold.
        Do("tap GetItem.OpenPause", "tap GetItem.ToMenu", "tap PowerManager.SeeAds", "wait 4");
        Assert.Single(GameObject.FindGameObjectsWithTag("PowerManager"));
        Do("tap PowerManager.BuyInvisible");
        Assert.Equal((2, 0), (PlayerPrefs.GetInt("Plash"), PlayerPrefs.GetInt("Gold")));
    }

    [Fact]
    public void RewardedAdGivesOneGold()
    {
        Host.Start();
        // The button is disabled while the ad runs; four seconds later it works again and one gold
        // has been credited.
        Do("wait 1.1", "tap PowerManager.SeeAds");
        var power = Get<PowerManager>("PowerManager");
        Assert.Contains("Appodeal: ad 128 shown", Engine.Log);
        Assert.False(power.SeeButton.interactable);
        Do("wait 4");
        Assert.True(power.SeeButton.interactable);
        Assert.Equal(1, power.Gold);
    }

    [Fact]
    public void StartAdsReportLoadingThenShow()
    {
        Host.Start();
        // At start-up four networks are disabled. The loaded line appears at about three seconds,
        // and the ad is shown only after three more.
        foreach (var network in new[] { "unity_ads", "inmobi", "startapp", "mmedia" })
            Assert.Contains("Appodeal: network " + network + " disabled", Engine.Log);
        Assert.Contains("Загружено", Do("wait 3.1"));
        Assert.DoesNotContain("Appodeal: ad 128 shown", Engine.Log);
        Do("wait 3");
        Assert.Contains("Appodeal: ad 128 shown", Engine.Log);
    }

    /// <summary>
    /// Records each callback as text so that both the order and the values passed can be compared.
    /// </summary>
    class Listener : IPermissionGrantedListener
    {
        public List<string> Heard = new List<string>();
        public void writeExternalStorageResponse(int result) => Heard.Add("storage " + result);
        public void accessCoarseLocationResponse(int result) => Heard.Add("location " + result);
    }

    [Fact]
    public void AdPluginUsesTheFactoryClientAndForwardsPermissions()
    {
        Assert.IsType<AndroidAppodealClient>(AppodealAdsClientFactory.GetAppodealAdsClient());
        var listener = new Listener();
        // Invoke is called with the method name, and each result must reach the listener
        // unchanged, including -1.
        var callbacks = new AppodealPermissionCallbacks(listener);
        callbacks.Invoke("writeExternalStorageResponse", new object[] { 0 });
        callbacks.Invoke("accessCoarseLocationResponse", new object[] { -1 });
        Assert.Equal(new[] { "storage 0", "location -1" }, listener.Heard);
    }
}
