using StandIn;
using UnityEngine;
using Xunit;

// The stand-in's world is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean world and the scripts' static values as a fresh start has them.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1 / 30f;

    protected SceneTest()
    {
        Engine.Reset();
        UICONTROLLER.currentScene = null;
        GlobalValues.removeAds = 0;
        GlobalValues.GridIsOpened = false;
        GlobalValues.PanelIsOpenedInPerspectiveView = false;
        GlobalValues.FocusedPlanetsName = null;
    }

    /// <summary>Steps the frame loop at 30 frames a second for the given time.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Mathf.FloorToInt(seconds / Frame + 0.5f); i++)
            Engine.Step(Frame);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.05f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, was {actual}");
}
