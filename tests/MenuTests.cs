using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 3: choosing a view, the menu panels and settings, and the main menu.</summary>
public class MenuTests : SceneTest
{
    static UICONTROLLER GamePlay()
    {
        GameObject go = Inactive("UI");
        var ui = go.AddComponent<UICONTROLLER>();
        ui.panel = Inactive("Reading");
        ui.Settings = Inactive("Settings");
        ui.MUSIC = go.AddComponent<AudioSource>();
        ui.MUSIC_SLIDER = new GameObject("MusicSlider").AddComponent<Slider>();
        ui.SOUND = new GameObject("Sound").AddComponent<AudioSource>();
        ui.SOUND_SLIDER = new GameObject("SoundSlider").AddComponent<Slider>();
        go.SetActive(true);
        return ui;
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void ChoosingAViewShowsAVideoAdKeepsTheSceneAndLoadsLoading(int removeAds, int adsShown)
    {
        GlobalValues.removeAds = removeAds;
        GamePlay().OnOrbitalView();
        Engine.Step(Frame);

        Assert.Equal(adsShown, Engine.Count.GetValueOrDefault("ad"));
        if (adsShown == 1)
            Assert.Equal("video " + GlobalValues.videoID, Engine.Last["ad"]);
        Assert.Equal("OrbitalView", UICONTROLLER.currentScene);
        Assert.Equal("LOADING", SceneManager.GetActiveScene().name);
    }
}
