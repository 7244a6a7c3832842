using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The perspective labels, their shared panel, the perspective camera, and the
/// screen and line labels.</summary>
public class PerspectiveTests : SceneTest
{
    /// <summary>
    /// The focal length in pixels is half the screen height (360) divided by tan of half the 60
    /// degree field. A point 10 off the axis and 50 ahead projects 10 × Focal / 50 pixels from the
    /// centre.
    /// </summary>
    static readonly float Focal = 360 / MathF.Tan(MathF.PI / 6);
    readonly Camera camera;
    readonly Transform mars, venus;

    public PerspectiveTests()
    {
        GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
        go.transform.position = new Vector3(0, 0, -50);
        camera = go.AddComponent<Camera>();
        mars = Body("Mars", new Vector3(10, 0, 0));
        venus = Body("Venus", new Vector3(-10, 0, 0));
    }

    static Transform Body(string name, Vector3 position)
    {
        // The tag and the OrbitGenerator are set while the object is inactive, so both are in
        // place when its start-up code runs on SetActive.
        GameObject go = Inactive(name);
        go.tag = name;
        go.transform.position = position;
        go.AddComponent<OrbitGenerator>();
        go.SetActive(true);
        return go.transform;
    }

    static TextMovementController Label(string name, GameObject panel)
    {
        // Child 0 holds the Text and child 1 the Image; the hiding asserts read them in that
        // order.
        GameObject go = InfoTests.Ui(name, typeof(Text), typeof(Image));
        go.AddComponent<Button>();
        var info = go.AddComponent<OrbitalInfo>();
        info.OrbitalInformation = name + " information";
        info.OrbitalRadius = name + " radius";
        info.OrbitalInformationLink = "https://planets.example/" + name;
        var label = go.AddComponent<TextMovementController>();
        // Both labels are given the same panel, which only the label that opened it may close.
        label.Panel = panel;
        return label;
    }

    [Fact]
    public void LabelsStayOverTheirObjectsAndShareOnePanelThatOnlyItsOwnerCloses()
    {
        GameObject panel = InfoTests.OrbitalPanel();
        GameObject close = Inactive("Close");
        panel.AddComponent<PanelController>().Elements = new[] { close };
        TextMovementController marsLabel = Label("Mars", panel), venusLabel = Label("Venus", panel);
        Engine.Step(Frame);
        // The label takes the projected x and y, while its z is expected to be 0 rather than the
        // depth of 50.
        Assert.Equal(new Vector3(640 + 10 * Focal / 50, 360, 0), marsLabel.transform.position);
        Assert.True(marsLabel.GetComponent<Button>().enabled);

        // While Mars's panel is open, the panel moves to the Mars label's position after a Step,
        // the Venus label shrinks to zero scale, and Venus's ring is hidden.
        marsLabel.DrawPanel();
        Assert.True(close.activeSelf);
        Assert.Equal("Mars information", panel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Mars radius", panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        Engine.Step(Frame);
        Assert.Equal(marsLabel.transform.position, panel.transform.position);
        Assert.Equal(new Vector3(0, 0, 0), venusLabel.transform.localScale);
        Assert.False(venus.GetComponent<OrbitGenerator>().Orbit.activeSelf);

        // Venus cannot take the panel over. Its OpenInfoLink reports nothing, and its HidePanel
        // leaves the panel open while restoring its own scale to (0.4,1,1) and its ring.
        venusLabel.DrawPanel();
        venusLabel.OpenInfoLink();
        Assert.False(Engine.Last.ContainsKey("url"));
        venusLabel.HidePanel();
        Assert.True(panel.activeSelf);
        Assert.Equal(new Vector3(0.4f, 1, 1), venusLabel.transform.localScale);
        Assert.True(venus.GetComponent<OrbitGenerator>().Orbit.activeSelf);

        // Only Mars, the owner, reports its link and closes the panel. Closing also hides the
        // Close element and clears PanelIsOpenedInPerspectiveView.
        marsLabel.OpenInfoLink();
        Assert.Equal("https://planets.example/Mars", Engine.Last["url"]);
        marsLabel.HidePanel();
        Assert.False(panel.activeSelf);
        Assert.False(close.activeSelf);
        Assert.False(GlobalValues.PanelIsOpenedInPerspectiveView);
    }

    [Fact]
    public void ALabelHidesBehindTheCameraOrWithin20Units()
    {
        // At z -60, Mars is at depth -10, behind the camera, so the button and the text are
        // disabled. At -20 it is 30 ahead and the image shows. At -35 it is 15 ahead, within 20,
        // and the image hides again.
        TextMovementController label = Label("Mars", null);
        Engine.Step(Frame);
        mars.position = new Vector3(0, 0, -60);
        Engine.Step(Frame);
        Assert.False(label.GetComponent<Button>().enabled);
        Assert.False(label.transform.GetChild(0).GetComponent<Text>().enabled);
        mars.position = new Vector3(0, 0, -20);
        Engine.Step(Frame);
        Assert.True(label.transform.GetChild(1).GetComponent<Image>().enabled);
        mars.position = new Vector3(0, 0, -35);
        Engine.Step(Frame);
        Assert.False(label.transform.GetChild(1).GetComponent<Image>().enabled);
    }

    [Fact]
    public void ThePerspectiveCameraFollowsItsTargetFromBehind()
    {
        // The camera is deactivated while the follower is set up, so its start-up code sees the
        // target, distance, height and added_rotation together.
        camera.gameObject.SetActive(false);
        var follow = camera.gameObject.AddComponent<PerspectiveCameraController>();
        follow.Target = mars;
        follow.distance = 30;
        follow.height = 5;
        follow.added_rotation = 90;
        camera.gameObject.SetActive(true);

        // With added_rotation 90, the camera settles 30 units from Mars toward -x and 5 up: 10 -
        // 30 = -20, giving (-20,5,0). It faces Mars, which the test checks by stepping forward the
        // camera-to-Mars distance.
        Run(20);
        Near(new Vector3(-20, 5, 0), camera.transform.position);
        float away = Vector3.Distance(mars.position, camera.transform.position);
        Near(mars.position, camera.transform.position + camera.transform.rotation * Vector3.forward * away);
    }

    [Fact]
    public void ScreenLabelsAndLineLabelsFollowTheirPoints()
    {
        // MarsTag follows Mars through ScreenTransformGetter. On activation, the generator on
        // Jupiter at (0,10,0) puts one copy of the prefab under the canvas, labelled with its
        // object's name and coloured.
        GameObject tag = InfoTests.Ui("MarsTag", typeof(Text));
        tag.AddComponent<ScreenTransformGetter>().Point = mars;
        Transform canvas = new GameObject("Canvas").AddComponent<RectTransform>();
        GameObject prefab = InfoTests.Ui("TextAndLine", typeof(Text));
        prefab.AddComponent<Image>();
        GameObject go = Inactive("Jupiter");
        go.transform.position = new Vector3(0, 10, 0);
        var generator = go.AddComponent<CanvasTextGenerator>();
        generator.appliedColor = Color.black;
        generator.CanvasTextandLine = prefab;
        generator.Canvas = canvas;
        go.SetActive(true);

        Transform line = canvas.GetChild(0);
        Assert.Equal("Jupiter", line.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(Color.black, line.GetComponent<Image>().color);
        Run(1);
        // After one second the line's fill reads 0.3, and the line sits 10 × Focal / 50 pixels
        // above the centre.
        Assert.Equal(0.3f, line.GetComponent<Image>().fillAmount, 0.001f);
        Assert.Equal(new Vector3(640, 360 + 10 * Focal / 50, 0), line.position);
        Assert.Equal(new Vector3(640 + 10 * Focal / 50, 360, 0), tag.transform.position);

        // With Mars behind the camera, the tag's text is hidden. Deactivating Jupiter removes its
        // line from the canvas.
        mars.position = new Vector3(0, 0, -60);
        Engine.Step(Frame);
        Assert.False(tag.transform.GetChild(0).GetComponent<Text>().enabled);
        go.SetActive(false);
        Assert.Equal(0, canvas.childCount);
    }
}
