/*
 * Checks the time view camera as it moves between era objects, each with a label child. It checks
 * when the label turns on, where the camera settles, and how long the old era stays active after
 * the target changes.
 */
using UnityEngine;
using Xunit;

/// <summary>The time view camera.</summary>
public class TimeViewTests : SceneTest
{
    /// <summary>
    /// The label is the era's first child, which the tests read with GetChild(0).
    /// </summary>
    static Transform Era(string name, float x, bool active)
    {
        GameObject go = Inactive(name);
        go.transform.position = new Vector3(x, 0, 0);
        Inactive(name + "Label", go.transform);
        go.SetActive(active);
        return go.transform;
    }

    [Fact]
    public void TheCameraSettlesBesideItsTargetShowsItsLabelAndChangesTarget()
    {
        Transform jurassic = Era("Jurassic", 10, true), cretaceous = Era("Cretaceous", 30, false);
        GameObject go = Inactive("Camera");
        go.transform.position = new Vector3(0, 2, -10);
        var view = go.AddComponent<HorizontalCameraController>();
        view.Target = jurassic;
        go.SetActive(true);

        Run(1);
        // The label stays hidden until the camera has settled.
        Assert.False(jurassic.GetChild(0).gameObject.activeSelf);
        Run(4);
        // The camera settles 1.5 units past Jurassic's x of 10.
        Assert.Equal(11.5f, go.transform.position.x, 0.01f);
        Assert.True(jurassic.GetChild(0).gameObject.activeSelf);

        view.TargetChange(cretaceous);
        Assert.False(jurassic.GetChild(0).gameObject.activeSelf);
        Assert.True(cretaceous.gameObject.activeSelf);
        // The old era stays active for just under a second after the change and is off by 1.1
        // seconds.
        Run(0.9f);
        Assert.True(jurassic.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(jurassic.gameObject.activeSelf);
        Run(5);
        Assert.True(cretaceous.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void TheSameTargetAgainStaysActive()
    {
        Transform jurassic = Era("Jurassic", 10, true);
        GameObject go = Inactive("Camera");
        var view = go.AddComponent<HorizontalCameraController>();
        view.Target = jurassic;
        go.SetActive(true);

        // Retargeting the current era must not switch it off.
        view.TargetChange(jurassic);
        Run(2);
        Assert.True(jurassic.gameObject.activeSelf);
    }
}
