/*
 * Builds a small solar system of bodies carrying fact components and a follow camera, then runs
 * frames to check how the camera and the light it steers, a separate aiming light, the facts grid,
 * screen buttons over bodies and the solar system view react. Each test turns the follow camera
 * on, either itself or through the view, and sets static flags such as GlobalValues.GridIsOpened,
 * which the base constructor resets. The expected numbers come from the positions and scales set
 * in the constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The follow camera and light, the facts grid, the buttons over
/// objects and the solar system view.</summary>
public class SolarSystemTests : SceneTest
{
    readonly Transform sun, earth, saturn, ring, spot, defaultPlace;
    readonly SmoothFollowCSharp follow;
    readonly Camera camera;

    /// <summary>The solar system as its scene holds it, with the follow camera still off until
    /// the solar system view turns it on.</summary>
    public SolarSystemTests()
    {
        // Ring is parented to Saturn, so its world scale is 0.5 × 2 = 1, which gives a different
        // expected follow distance than its own scale would.
        Transform system = new GameObject("SolarSystem").transform;
        sun = Body("Sun", system, new Vector3(0, 0, 0), 5, false);
        sun.gameObject.AddComponent<LensFlare>();
        earth = Body("Earth", system, new Vector3(20, 0, 0), 3, true);
        saturn = Body("Saturn", system, new Vector3(-40, 0, 0), 2, true);
        ring = Body("Ring", saturn, new Vector3(0, 0, 0), 0.5f, false);
        spot = new GameObject("Spot").transform;
        defaultPlace = new GameObject("Default").transform;
        defaultPlace.position = new Vector3(0, 30, -80);

        // The camera is configured while inactive and activated last, so its components start with
        // the fields already set.
        GameObject go = Inactive("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 0, -50);
        camera = go.AddComponent<Camera>();
        follow = go.AddComponent<SmoothFollowCSharp>();
        // The indices the tests use are 0 for Earth, 1 for Ring, 2 for Saturn and 8 for the Sun;
        // the repeated Earth entries only fill the slots in between.
        follow.Planets = new[] { earth, ring, saturn, earth, earth, earth, earth, earth, sun };
        follow.ReferencedObjects = new Transform[0];
        follow.Light = spot;
        follow.defaultTransform = defaultPlace;
        follow.enabled = false;
        go.SetActive(true);
    }

    static Transform Body(string name, Transform parent, Vector3 position, float scale, bool orbits)
    {
        GameObject go = Inactive(name, parent);
        go.transform.localPosition = position;
        go.transform.localScale = new Vector3(scale, scale, scale);
        if (orbits)
            go.AddComponent<OrbitController>();
        Properties facts = go.AddComponent<Properties>();
        facts.Radius = name + " radius";
        facts.Age = name + " age";
        facts.SurfaceArea = name + " area";
        facts.Volume = name + " volume";
        facts.Mass = name + " mass";
        facts.Temp = name + " temp";
        facts.ESC_Velocity = name + " velocity";
        facts.Orbital_Center = name + " centre";
        go.SetActive(true);
        return go.transform;
    }

    /// <summary>
    /// Measures distance in the x–z plane only, so the camera's height above the followed body does
    /// not count.
    /// </summary>
    static float Across(Vector3 a, Vector3 b) => Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));

    [Fact]
    public void MoveToPlanetFollowsAtFourTimesTheScaleTurnsWithKeysAndMoveToDefaultDriftsBack()
    {
        follow.enabled = true;
        follow.MoveToPlanet(0);
        // Earth's scale is 3, so four times the scale gives 12.
        Assert.Equal(12, follow.distance);
        Assert.Equal(0.3f, sun.GetComponent<LensFlare>().brightness);
        Run(10);
        // After ten seconds the camera has settled at the follow distance, measured across the
        // ground plane.
        Assert.Equal(12, Across(follow.transform.position, earth.position), 0.01f);
        Assert.Equal(20, follow.added_rotation, 0.1f);
        // The light ends up 20 units behind Earth along its own forward direction, so it points at
        // Earth.
        Near(earth.position, spot.position + spot.rotation * Vector3.forward * 20);

        Input.axes["Horizontal"] = -1;
        Run(1);
        Assert.Equal(20 - 60 + 2, follow.added_rotation, 0.1f);

        follow.MoveToPlanet(1);
        // Ring's world scale of 1 × 4 gives 4.
        Assert.Equal(4, follow.distance);
        follow.MoveToPlanet(8);
        Assert.Equal(0.8f, sun.GetComponent<LensFlare>().brightness);

        follow.MoveToDefault();
        // MoveToDefault clears the target, so the camera drifts back toward defaultPlace.
        Assert.False(follow.target);
        Assert.Equal(0.3f, sun.GetComponent<LensFlare>().brightness);
        Run(10);
        Near(defaultPlace.position, follow.transform.position);
    }

    [Fact]
    public void TheLightFacesItsTargetAndWhileTheGridIsOpenOnlyWhenTheCameraFollowsIt()
    {
        GameObject go = Inactive("Sunlight");
        go.AddComponent<LightController>().Target = earth;
        go.SetActive(true);
        follow.enabled = true;
        follow.MoveToPlanet(8);
        Engine.Step(Frame);
        Quaternion facingEarth = go.transform.rotation;
        // The light object stays at the origin, so its forward direction scaled by Earth's
        // distance of 20 lands on Earth at (20, 0, 0).
        Near(earth.position, go.transform.rotation * Vector3.forward * 20);

        GlobalValues.GridIsOpened = true;
        earth.position = new Vector3(0, 0, 20);
        Engine.Step(Frame);
        // With the grid open and the camera following the Sun rather than Earth, the light keeps
        // its old rotation even though Earth has moved.
        Assert.True(go.transform.rotation == facingEarth);
        follow.MoveToPlanet(0);
        Engine.Step(Frame);
        // Once Earth is followed, the light turns toward Earth's new place at (0, 0, 20) straight
        // ahead of the origin, giving a yaw of 0.
        Assert.Equal(0, go.transform.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void OpeningTheGridFillsTheCellsFromTheFollowedPlanetAndClosingItRestoresTheOptions()
    {
        Text name = new GameObject("Name").AddComponent<Text>();
        GameObject options = new GameObject("Options");
        // There are 18 cells, and the eight facts of the followed body are expected in cells 10 to
        // 17.
        var cells = new Transform[18];
        for (int i = 0; i < cells.Length; i++)
            cells[i] = Inactive("Cell" + i).AddComponent<Text>().transform;
        GameObject go = Inactive("Grid");
        var grid = go.AddComponent<GridController>();
        grid.cells = cells;
        grid.Object = follow.Planets.Select(p => p.GetComponent<Properties>()).ToArray();
        grid.NameText = name;
        grid.OptionsPanel = options;
        follow.enabled = true;
        // Index 2 is Saturn, so Saturn's facts should fill the grid.
        follow.MoveToPlanet(2);

        go.SetActive(true);
        Assert.True(GlobalValues.GridIsOpened);
        Assert.False(options.activeSelf);
        Assert.True(cells[0].gameObject.activeSelf);
        string[] facts = { "radius", "age", "area", "volume", "mass", "temp", "velocity", "centre" };
        for (int i = 0; i < facts.Length; i++)
            Assert.Equal("Saturn " + facts[i], cells[10 + i].GetComponent<Text>().text);
        Assert.Equal("Saturn", name.text);
        Run(3);
        // While the grid is open, the camera viewport slides right and reaches 0.6 within three
        // seconds.
        Assert.Equal(0.6f, camera.rect.x, 0.01f);

        go.SetActive(false);
        Assert.False(GlobalValues.GridIsOpened);
        Assert.True(options.activeSelf);
        Assert.False(cells[17].gameObject.activeSelf);
        Assert.Equal(0, follow.RectX);
    }

    [Fact]
    public void AButtonStaysOverItsObjectAndShrinksWhenTheObjectIsBehindOrTheGridIsOpen()
    {
        GameObject other = Inactive("SaturnButton");
        GameObject go = Inactive("EarthButton");
        go.AddComponent<RectTransform>();
        Button click = go.AddComponent<Button>();
        var button = go.AddComponent<TestController>();
        button.SpaceObject = earth;
        button.camera = camera;
        button.AllMovingButtons = new[] { other };
        go.SetActive(true);

        Engine.Step(Frame);
        // The screen centre (640, 360) is offset by Earth's x of 20, seen 50 units deep through a
        // 60-degree field of view: 20 × 360 / tan 30° / 50 ≈ 249 pixels.
        Near(new Vector3(640 + 20 * 360 / MathF.Tan(MathF.PI / 6) / 50, 360, 0), go.transform.position);
        Assert.Equal(new Vector3(0.4f, 1, 1), go.transform.localScale);
        follow.target = earth;
        Engine.Step(Frame);
        // When the camera follows the button's own object, the button sits exactly at the screen
        // centre.
        Assert.Equal(new Vector3(640, 360, 0), go.transform.position);
        Assert.True(click.interactable);

        GlobalValues.GridIsOpened = true;
        Engine.Step(Frame);
        Assert.Equal(new Vector3(0, 0, 0), go.transform.localScale);
        Assert.False(click.interactable);
        GlobalValues.GridIsOpened = false;
        follow.target = null;
        // At z = −60 Earth is behind the camera at z = −50, so the button is expected to be
        // disabled.
        earth.position = new Vector3(0, 0, -60);
        Engine.Step(Frame);
        Assert.False(click.interactable);

        button.SETFALSE();
        Assert.True(other.activeSelf);
    }

    [Fact]
    public void TheSolarSystemViewActivatesItsObjectsAndTurnsOnTheFollowCamera()
    {
        GameObject orbits = Inactive("Orbits");
        var activator = follow.gameObject.AddComponent<GameViewActivator>();
        activator.ObjectsToActivate = new[] { orbits };

        // SolarSystemView is not public, so it is called through reflection.
        typeof(GameViewActivator).GetMethod("SolarSystemView", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activator, null);
        Assert.True(orbits.activeSelf);
        Assert.True(follow.enabled);
        Run(10);
        Near(defaultPlace.position, follow.transform.position);
    }
}
