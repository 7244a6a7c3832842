// The host's part for the app's main path: on each scene load it builds that scene's objects
// (Scenes.cs), and it steps the engine stand-in's frame loop at 1/30 s, printing what a person
// would see. It exits non-zero when a step of the path never comes.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

UICONTROLLER ui = null;
LoadingManager loading = null;
CameraController view = null;

SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name == "GamePlay")
        ui = Scenes.GamePlay();
    else if (scene.name == "LOADING")
        loading = Scenes.Loading();
    else if (scene.name == "PlanetsView")
        view = Scenes.PlanetsView();
};

var menu = Scenes.MainMenu();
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
view.NewTarget(GameObject.FindWithTag("EARTH").transform);
Play("StaticLooking at the earth", () => view.currentPhase == "StaticLooking", watchCamera);

Touch(TouchPhase.Began, 600, 0);
Touch(TouchPhase.Moved, 680, 80);
Touch(TouchPhase.Ended, 680, 0);
Input.touches = new Touch[0];
Console.WriteLine("added_rotation after an 80 pixel drag: " + view.added_rotation);
return view.added_rotation == 10 ? 0 : 1;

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
