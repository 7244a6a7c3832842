/*
 * Tests the planets view camera: its sequence of phases toward a target, retargeting, and touch
 * drag and pinch. The constructor takes the view as PlanetsView builds it and finds the bodies by
 * tag. Phases steps frame by frame and records each change of currentPhase, so a run of the same
 * phase appears once. Touch sets Input.touches for one frame, giving finger i the id i, at a y of
 * 300.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The planet focus camera and its touch orbit and pinch zoom.</summary>
public class PlanetViewTests : SceneTest
{
    readonly Transform sun, earth, moon, mars, cameraTarget;
    readonly GameObject moonLabel;
    readonly CameraController view;

    /// <summary>The planets view as the host builds it.</summary>
    public PlanetViewTests()
    {
        view = PlanetsView();
        sun = view.Target;
        cameraTarget = view.CameraTarget;
        earth = GameObject.FindWithTag("EARTH").transform;
        moon = GameObject.FindWithTag("MOON").transform;
        mars = GameObject.FindWithTag("MARS").transform;
        moonLabel = moon.GetComponent<PlanetController>().relevantText;
    }

    /// <summary>Steps the frame loop and lists each phase the camera passes through.</summary>
    List<string> Phases(float seconds)
    {
        var phases = new List<string>();
        for (float t = 0; t < seconds; t += Frame)
        {
            Engine.Step(Frame);
            // A phase is added only when it differs from the last one recorded, or when nothing
            // has been recorded yet.
            if (phases.Count == 0 || phases[^1] != view.currentPhase)
                phases.Add(view.currentPhase);
        }
        return phases;
    }

    [Fact]
    public void TheCameraLooksMovesTurnsAndThenOrbitsTheTargetAtItsDistance()
    {
        // After one second the camera target is expected about 20 from the sun, within 1.
        Run(1);
        Assert.Equal(20, Vector3.Distance(cameraTarget.position, sun.position), 1);

        // The four phases are expected in this order within 5 s. Setting added_rotation to 90 then
        // brings the camera to 10 units on the sun's -x side, at a y angle of 90.
        Assert.Equal(new[] { "StartLooking", "StartMoving", "StartLookingAgain", "StaticLooking" }, Phases(5));
        view.added_rotation = 90;
        Run(20);
        Near(sun.position - new Vector3(10, 0, 0), view.transform.position);
        Assert.Equal(90, view.transform.eulerAngles.y, 0.1f);
    }

    [Fact]
    public void ATargetThatMovesWhileTheCameraApproachesIsStillReached()
    {
        // The sun is moved only after StartLooking ends, while the camera approaches; the sequence
        // must still end in StaticLooking.
        while (view.currentPhase == "StartLooking")
            Engine.Step(Frame);
        sun.position += new Vector3(0, 0, 5);
        Assert.Equal("StaticLooking", Phases(5)[^1]);
    }

    [Fact]
    public void ANewTargetStartsOverHidesTheOthersShowsItsReferencesAndSetsTheSunsFlare()
    {
        Phases(5);
        // NewTarget restarts at StartLooking. A target other than the sun sets the sun's flare to
        // 0.4, and the sun as target sets it to 0.
        view.NewTarget(earth);
        Assert.Equal("StartLooking", view.currentPhase);
        Assert.Equal(0.4f, sun.GetComponent<LensFlare>().brightness);

        Assert.Equal("StaticLooking", Phases(6)[^1]);
        // Once Earth is reached, Mars shrinks to zero while Earth and its moon keep a scale of 1.
        // The moon label's image and child 0 are hidden, and the camera ends 6 from Earth.
        Assert.Equal(new Vector3(0, 0, 0), mars.localScale);
        Assert.Equal(new Vector3(1, 1, 1), earth.localScale);
        Assert.Equal(new Vector3(1, 1, 1), moon.localScale);
        Assert.False(moonLabel.GetComponent<Image>().enabled);
        Assert.False(moonLabel.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(6, Vector3.Distance(view.transform.position, earth.position), 0.05f);

        // Switching to Mars shrinks the moon, shows the moon label's image and shows its child 1.
        view.NewTarget(mars);
        Assert.Equal(new Vector3(0, 0, 0), moon.localScale);
        Assert.True(moonLabel.GetComponent<Image>().enabled);
        Assert.True(moonLabel.transform.GetChild(1).gameObject.activeSelf);

        view.NewTarget(sun);
        Assert.Equal(0, sun.GetComponent<LensFlare>().brightness);
    }

    [Fact]
    public void ATargetWithTheSameTagIsIgnored()
    {
        Phases(5);
        // A second object tagged SUN is refused as a target: the phase stays StaticLooking and
        // Target stays the sun.
        GameObject twin = Inactive("Sun2");
        twin.tag = "SUN";
        twin.AddComponent<PlanetController>().distance = 3;
        twin.SetActive(true);

        view.NewTarget(twin.transform);
        Assert.Equal("StaticLooking", view.currentPhase);
        Assert.Equal(sun, view.Target);
    }

    static void Touch(params (TouchPhase phase, float x, float dx)[] fingers)
    {
        var touches = new Touch[fingers.Length];
        for (int i = 0; i < fingers.Length; i++)
            touches[i] = new Touch { fingerId = i, phase = fingers[i].phase, position = new Vector2(fingers[i].x, 300), deltaPosition = new Vector2(fingers[i].dx, 0) };
        Input.touches = touches;
        Engine.Step(Frame);
    }

    [Fact]
    public void ADragTurnsTheCameraAndPinchingZoomsWithinOnceAndTwiceThePlanetsDistance()
    {
        Phases(5);
        // A one-finger drag of 80 pixels gives an added_rotation of 10.
        Touch((TouchPhase.Began, 600, 0));
        Touch((TouchPhase.Moved, 680, 80));
        Assert.Equal(10, view.added_rotation);

        // Moving the fingers closer together, from a gap of 1000 to 600, holds the distance at 20,
        // twice its starting 10. Widening the gap lowers it, and the floor is 10.
        Touch((TouchPhase.Began, 100, 0), (TouchPhase.Began, 1100, 0));
        for (int i = 1; i <= 400; i++)
            Touch((TouchPhase.Moved, 100 + i, 0), (TouchPhase.Stationary, 1100, 0));
        Assert.Equal(20, view.distance);
        Touch((TouchPhase.Moved, 400, 0), (TouchPhase.Stationary, 1100, 0));
        Assert.InRange(view.distance, 10, 19.99f);
        for (int i = 1; i <= 300; i++)
            Touch((TouchPhase.Moved, 400 - 10 * i, 0), (TouchPhase.Stationary, 1100, 0));
        Assert.Equal(10, view.distance);
    }

    [Fact]
    public void TouchesOverUiOrBeforeStaticLookingChangeNothing()
    {
        // After a drag and a pinch, the starting values (added_rotation 0, distance 10) are still
        // expected.
        void DragAndPinchChangeNothing()
        {
            Touch((TouchPhase.Began, 600, 0));
            Touch((TouchPhase.Moved, 680, 80));
            Touch((TouchPhase.Began, 400, 0), (TouchPhase.Began, 800, 0));
            Touch((TouchPhase.Moved, 450, 0), (TouchPhase.Moved, 750, 0));
            Assert.Equal(0, view.added_rotation);
            Assert.Equal(10, view.distance);
        }

        // The gestures are tried first before StaticLooking is reached, and then with finger 0
        // marked as over UI.
        DragAndPinchChangeNothing();
        Phases(5);
        EventSystem.current.pointersOverGameObject.Add(0);
        DragAndPinchChangeNothing();
    }
}
