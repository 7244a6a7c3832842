/*
 * Handles main-menu buttons: each view button plays a video ad through the inherited AdsCalling
 * methods, records the target view name and loads the LOADING scene. The reading and settings
 * panels show an interstitial ad first, and two sliders set music and sound volume.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICONTROLLER : AdsCalling
{

    /// <summary>
    /// Static so the chosen view name outlives the change to the LOADING scene; each view button
    /// sets it before calling Loading.
    /// </summary>
    public static string currentScene;

    public GameObject panel;
    public GameObject Settings;
    public AudioSource MUSIC;
    public Slider MUSIC_SLIDER;
    public AudioSource SOUND;
    public Slider SOUND_SLIDER;

    public void OnExit()
    {
        Debug.Log("exiting");
        Application.Quit();

    }


    public void BirdFly()
    {
        Video();
        currentScene = "birdfly";
        Loading();

    }


    public void OnPlanetView()
    {
        Video();
        currentScene = "PlanetsView";
        Loading();

    }

    public void OnOrbitalView()
    {
        Video();
        currentScene = "OrbitalView";
        Loading();
    
    }
    public void OnInternalView()
    {
       Video();
        currentScene = "InternalView";
        Loading();
      
    }

    public void OnTImeView()
    {
       Video();
        currentScene = "TimeView";
        Loading();
    }






    public void OnReading()
    {
        Interstitial();
        panel.SetActive(true);
    }

    public void OnCancel()
    {
        // Closes both panels, whichever one is open.
        panel.SetActive(false);
        Settings.SetActive(false);
    }


    public void OnSettings()
    {
        Interstitial();

        Settings.SetActive(true);
    }

    public void Loading()
    {
        SceneManager.LoadScene("LOADING");
    }


    //....... OTHERS OPTION........
    public void ON_APP_EXIT()
    {
        Application.Quit();
    }
    public void MUSIC_CHANGE()
    {
        // The slider value is copied directly, so the slider's range becomes the volume range.
        MUSIC.volume = MUSIC_SLIDER.value;
    }



    public void SOUND_CHANGE()
    {
        SOUND.volume = SOUND_SLIDER.value;
    }

    public void Interstitial()
    {
        googleInterstitialAds();
    }


    public void Video()
        {  
        unityVideoAds();
    }




}
