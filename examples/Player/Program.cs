// The host's part for the app's main path: on each scene load it builds that scene's objects as
// the scene file would hold them (inactive, fields set, then active; art left blank), and it steps
// the engine stand-in's frame loop at 1/30 s, printing what a person would see. It exits non-zero
// when a step of the path never comes.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

UICONTROLLER ui = null;
LoadingManager loading = null;
CameraController view = null;
Transform earth = null;

SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name == "GamePlay")
    {
        GameObject go = Inactive("UI");
        ui = go.AddComponent<UICONTROLLER>();
        ui.panel = Inactive("ReadingPanel");
        ui.Settings = Inactive("SettingsPanel");
        ui.MUSIC = new GameObject("Music").AddComponent<AudioSource>();
        ui.SOUND = new GameObject("Sound").AddComponent<AudioSource>();
        ui.MUSIC_SLIDER = new GameObject("MusicSlider").AddComponent<Slider>();
        ui.SOUND_SLIDER = new GameObject("SoundSlider").AddComponent<Slider>();
        go.SetActive(true);
    }
    else if (scene.name == "LOADING")
    {
        GameObject go = Inactive("Loading");
        loading = go.AddComponent<LoadingManager>();
        loading.myCounterText = new GameObject("Counter").AddComponent<Text>();
        loading.Bar = new GameObject("Bar").AddComponent<Image>();
        loading.LoadingWait = 3;
        go.SetActive(true);
    }
    else if (scene.name == "PlanetsView")
    {
        Transform sun = Body("Sun", "SUN", new Vector3(0, 0, 0), 20);
        sun.gameObject.AddComponent<LensFlare>();
        Transform moon = Body("Moon", "MOON", new Vector3(34, 0, 0), 2);
        GameObject label = new GameObject("MoonLabel");
        label.AddComponent<Image>();
        new GameObject("Name").transform.SetParent(label.transform, false);
        new GameObject("Line").transform.SetParent(label.transform, false);
        moon.GetComponent<PlanetController>().relevantText = label;
        earth = Body("Earth", "EARTH", new Vector3(30, 0, 0), 6);
        earth.gameObject.AddComponent<ReferenceObjectController>().referenceObjects = new[] { moon };
        Transform mars = Body("Mars", "MARS", new Vector3(-45, 0, 10), 5);
        var cameraTarget = new GameObject("CameraTarget").transform;
        cameraTarget.position = new Vector3(0, 0, -30);

        GameObject go = Inactive("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 10, -60);
        go.AddComponent<Camera>();
        view = go.AddComponent<CameraController>();
        view.Target = sun;
        view.CameraTarget = cameraTarget;
        view.AllObjects = new[] { sun, earth, moon, mars };
        var touch = go.AddComponent<InputTouchController>();
        touch.minSwipeDistX = touch.minSwipeDistY = 10;
        go.SetActive(true);
    }
};

var menu = Inactive("MainMenu").AddComponent<MainMenuController>();
menu.gameObject.SetActive(true);
Console.WriteLine("scene: MainMenu");

menu.OnView();
Play("GamePlay", () => ui);
ui.OnPlanetView();
string counter = "";
Play("PlanetsView", () => view, () =>
{
    if (loading && loading.myCounterText.text != counter)
        Console.WriteLine("loading counter: " + (counter = loading.myCounterText.text));
});
string phase = null;
Action watchCamera = () =>
{
    if (view.currentPhase != phase)
        Console.WriteLine("camera: " + (phase = view.currentPhase) + " at " + view.transform.position);
};
Play("StaticLooking at the sun", () => view.currentPhase == "StaticLooking", watchCamera);
view.NewTarget(earth);
Play("StaticLooking at the earth", () => view.currentPhase == "StaticLooking", watchCamera);

Touch(TouchPhase.Began, 600, 0);
Touch(TouchPhase.Moved, 680, 80);
Touch(TouchPhase.Ended, 680, 0);
Input.touches = new Touch[0];
Console.WriteLine("added_rotation after an 80 pixel drag: " + view.added_rotation);
return view.added_rotation == 10 ? 0 : 1;

static GameObject Inactive(string name)
{
    var go = new GameObject(name);
    go.SetActive(false);
    return go;
}

static Transform Body(string name, string tag, Vector3 position, float distance)
{
    GameObject go = Inactive(name);
    go.tag = tag;
    go.transform.position = position;
    go.AddComponent<PlanetController>().distance = distance;
    go.SetActive(true);
    return go.transform;
}

static void Touch(TouchPhase phase, float x, float dx)
{
    Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 300), deltaPosition = new Vector2(dx, 0) } };
    Engine.Step(1 / 30f);
}

/// Steps the frame loop until the step has come, for at most 30 seconds of frames.
static void Play(string step, Func<bool> reached, Action watch = null)
{
    for (int frame = 0; frame < 900; frame++)
    {
        Engine.Step(1 / 30f);
        watch?.Invoke();
        if (reached())
            return;
    }
    Console.Error.WriteLine("never reached: " + step);
    Environment.Exit(1);
}
