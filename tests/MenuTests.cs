/*
 * Tests the menu flows through what the frame loop records: Engine.Count tallies the reports of
 * each kind ("ad", "quit", "url"), and Engine.Last holds each kind's latest value. GamePlay,
 * MainMenu and Loading supply a scene's controller, and Run advances time frame by frame. A
 * requested scene load only takes effect after a Step.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Choosing a view, the menu panels and settings, the main menu and the loading screen.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// With removeAds 0, one video ad is reported; with 1, none is. In both cases currentScene
    /// records OrbitalView, while after one Step the active scene is LOADING.
    /// </summary>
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

    [Fact]
    public void PanelsOpenWithAnInterstitialCancelClosesThemSlidersSetVolumesAndExitQuits()
    {
        UICONTROLLER ui = GamePlay();
        ui.OnReading();
        Assert.True(ui.panel.activeSelf);
        ui.OnSettings();
        Assert.True(ui.Settings.activeSelf);
        // Opening the reading panel and then settings each reports one interstitial, which gives a
        // count of two.
        Assert.Equal(2, Engine.Count["ad"]);
        Assert.Equal("interstitial " + GlobalValues.interstitialID, Engine.Last["ad"]);
        ui.OnCancel();
        Assert.False(ui.panel.activeSelf);
        Assert.False(ui.Settings.activeSelf);

        ui.MUSIC_SLIDER.value = 0.3f;
        ui.SOUND_SLIDER.value = 0.7f;
        ui.MUSIC_CHANGE();
        ui.SOUND_CHANGE();
        Assert.Equal(0.3f, ui.MUSIC.volume);
        Assert.Equal(0.7f, ui.SOUND.volume);

        // OnExit and ON_APP_EXIT each report a quit. Since Quit only reports, the test keeps
        // running after both calls.
        ui.OnExit();
        ui.ON_APP_EXIT();
        Assert.Equal(2, Engine.Count["quit"]);
    }

    [Fact]
    public void MainMenuLoadsGamePlayOpensTheStoreAndSocialPagesAndQuits()
    {
        MainMenuController menu = MainMenu();
        Application.identifier = "org.example.planets";

        menu.OnRateUs();
        // The store link ends with the application identifier, so the identifier must be set
        // before OnRateUs is called.
        Assert.EndsWith("?id=org.example.planets", Engine.Last["url"]);
        menu.OnLikeUs();
        Assert.Equal("https://studio.example/social", Engine.Last["url"]);
        menu.OnExit();
        Assert.Equal(1, Engine.Count["quit"]);
        menu.OnView();
        Engine.Step(Frame);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingCountsDownFillsTheBarAndActivatesTheChosenSceneOnlyWhenTheWaitIsOver()
    {
        // currentScene is set before the loading screen is built, so that TimeView is the scene it
        // later activates.
        UICONTROLLER.currentScene = "TimeView";
        LoadingManager loading = Loading();
        Image bar = loading.Bar;

        // Traced over time: at 0.4 s the bar reads 0.2 and the counter "3". At 0.6 s the bar reads
        // 0.6. At 1.6 s it reads 0.8 and the counter "1". At 2.9 s no scene has been activated. At
        // 3.1 s the bar reads 0.95, TimeView is active, and the manager itself tests false.
        Run(0.4f);
        Assert.Equal("3", loading.myCounterText.text);
        Assert.Equal(0.2f, bar.fillAmount);
        Run(0.2f);
        Assert.Equal(0.6f, bar.fillAmount);
        Run(1.0f);
        Assert.Equal(0.8f, bar.fillAmount);
        Assert.Equal("1", loading.myCounterText.text);
        Run(1.3f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal(0.95f, bar.fillAmount);
        Assert.Equal("TimeView", SceneManager.GetActiveScene().name);
        Assert.False(loading);
    }

    [Fact]
    public void LoadingWithNoSceneChosenLoadsThePlanetsView()
    {
        // With currentScene left unset, 3.2 s of loading chooses PlanetsView, records it in
        // currentScene and activates it.
        Loading();
        Run(3.2f);
        Assert.Equal("PlanetsView", UICONTROLLER.currentScene);
        Assert.Equal("PlanetsView", SceneManager.GetActiveScene().name);
    }
}
