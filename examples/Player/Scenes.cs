/*
 * Builds the objects of each scene the host loads and hands back the component the host drives
 * next. Each builder makes its root with Inactive, adds components and fills their fields while
 * the root is off, and only then activates it. That way the Awake and OnEnable that
 * SetActive(true) sends already see every field set. Objects made with a bare new GameObject start
 * active and get those messages at once, before the root is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the objects of the app's main path as their scene files hold them. Each is
/// built inactive, its fields are set, then it is activated; art is left blank.
/// </summary>
public static class Scenes
{
    public static GameObject Inactive(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        // A null parent leaves the object at the root; worldPositionStays false keeps its local
        // values, which are still the defaults here.
        go.transform.SetParent(parent, false);
        return go;
    }

    public static MainMenuController MainMenu()
    {
        var menu = Inactive("MainMenu").AddComponent<MainMenuController>();
        menu.gameObject.SetActive(true);
        return menu;
    }

    public static UICONTROLLER GamePlay()
    {
        GameObject go = Inactive("UI");
        var ui = go.AddComponent<UICONTROLLER>();
        ui.panel = Inactive("ReadingPanel");
        ui.Settings = Inactive("SettingsPanel");
        // These four are separate active root objects, so their components are set up as they are
        // added, before the UI root is activated.
        ui.MUSIC = new GameObject("Music").AddComponent<AudioSource>();
        ui.SOUND = new GameObject("Sound").AddComponent<AudioSource>();
        ui.MUSIC_SLIDER = new GameObject("MusicSlider").AddComponent<Slider>();
        ui.SOUND_SLIDER = new GameObject("SoundSlider").AddComponent<Slider>();
        go.SetActive(true);
        return ui;
    }

    public static LoadingManager Loading()
    {
        GameObject go = Inactive("Loading");
        var loading = go.AddComponent<LoadingManager>();
        loading.myCounterText = new GameObject("Counter").AddComponent<Text>();
        loading.Bar = new GameObject("Bar").AddComponent<Image>();
        loading.LoadingWait = 3;
        go.SetActive(true);
        return loading;
    }

    /// <summary>The sun, the earth with the moon as its reference object, mars, the camera target
    /// and the main camera, which looks at the sun first.</summary>
    public static CameraController PlanetsView()
    {
        Transform sun = Body("Sun", "SUN", new Vector3(0, 0, 0), 10);
        sun.gameObject.AddComponent<LensFlare>();
        // The moon is made before the earth so it can be put into the earth's referenceObjects
        // array.
        Transform moon = Body("Moon", "MOON", new Vector3(34, 0, 0), 2);
        GameObject label = new GameObject("MoonLabel");
        label.AddComponent<Image>();
        new GameObject("Name").transform.SetParent(label.transform, false);
        new GameObject("Line").transform.SetParent(label.transform, false);
        moon.GetComponent<PlanetController>().relevantText = label;
        Transform earth = Body("Earth", "EARTH", new Vector3(30, 0, 0), 6);
        earth.gameObject.AddComponent<ReferenceObjectController>().referenceObjects = new[] { moon };
        Transform mars = Body("Mars", "MARS", new Vector3(-45, 0, 10), 5);
        var cameraTarget = new GameObject("CameraTarget").transform;
        cameraTarget.position = new Vector3(0, 0, -40);

        // The camera is built after every body and the target exist, so the references set below
        // all point at live objects.
        GameObject go = Inactive("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 10, -60);
        go.AddComponent<Camera>();
        var view = go.AddComponent<CameraController>();
        view.Target = sun;
        view.CameraTarget = cameraTarget;
        view.AllObjects = new[] { sun, earth, moon, mars };
        var touch = go.AddComponent<InputTouchController>();
        touch.minSwipeDistX = touch.minSwipeDistY = 10;
        // Activating last gives the CameraController and InputTouchController their Awake and
        // OnEnable with Target, CameraTarget, AllObjects and both swipe distances already set, and
        // with the Camera component present.
        go.SetActive(true);
        return view;
    }

    static Transform Body(string name, string tag, Vector3 position, float distance)
    {
        // Each body is active when it is returned, so its PlanetController has had Awake and
        // OnEnable with distance already set.
        GameObject go = Inactive(name);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<PlanetController>().distance = distance;
        go.SetActive(true);
        return go.transform;
    }
}
