/*
 * Tests the orbit scripts and mesh builders by stepping the frame loop and checking positions,
 * angles and mesh shapes. Degrees gives a point's angle in the x-z plane, measured from +x toward
 * +z and kept in 0 to 360; the orbit and circle asserts share this measure.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Orbits, their rings and markers, the path ring and the reference grid.</summary>
public class OrbitTests : SceneTest
{
    /// <summary>
    /// Adding 360 before taking % 360 maps Atan2's range of -180 to 180 onto 0 to 360. For example,
    /// (0,0,-5) gives -90 + 360 = 270.
    /// </summary>
    static float Degrees(Vector3 p) => (MathF.Atan2(p.z, p.x) * Mathf.Rad2Deg + 360) % 360;

    [Fact]
    public void AnObjectCirclesItsParentAtItsStartingRadiusAndChangeYearSetsTheSpeed()
    {
        Transform sun = new GameObject("Sun").transform;
        GameObject go = Inactive("Venus", sun);
        go.transform.localPosition = new Vector3(0, 0, 5);
        var orbit = go.AddComponent<OrbitController>();
        // An AngleChangeInSecond of 1 gives 10 degrees per second of run time, as the second Run
        // shows, and the radius stays at the starting 5.
        orbit.AngleChangeInSecond = 1;
        go.SetActive(true);

        Run(1);
        float before = Degrees(go.transform.localPosition);
        Run(1);
        Assert.Equal(10, Degrees(go.transform.localPosition) - before, 0.01f);
        Assert.Equal(5, go.transform.localPosition.magnitude, 0.001f);

        orbit.AngleChangeInSecond = 2;
        // ChangeYear(3) with an AngleChangeInSecond of 2 is expected to give a current speed of
        // 0.4.
        orbit.ChangeYear(3);
        Assert.Equal(0.4f, orbit.currentAngleChangeInSeconds, 0.0001f);
    }

    [Fact]
    public void EachOrbitGetsAFlatRingWithEightSegmentsPerUnitOfDistance()
    {
        var material = new Material(Shader.Find("Sprites/Default"));
        GameObject go = Inactive("Mars");
        // (6,0,8) lies 10 from the origin. The ring therefore spans radii 9.2 and 10.8, that is 10
        // ± 0.8, and has 8 × 10 = 80 segments of two triangles each.
        go.transform.localPosition = new Vector3(6, 0, 8);
        go.AddComponent<OrbitGenerator>().material = material;
        go.SetActive(true);
        Engine.Step(Frame);

        GameObject ring = go.GetComponent<OrbitGenerator>().Orbit;
        Assert.Equal("Mars_ORBIT", ring.name);
        Assert.Equal(material, ring.GetComponent<MeshRenderer>().material);
        // An x angle of 90 lays the ring flat in the plane of the orbit.
        Assert.Equal(90, ring.transform.eulerAngles.x, 0.01f);
        Mesh mesh = ring.GetComponent<MeshFilter>().mesh;
        Assert.Equal(2 * 80, mesh.triangles.Length / 3);
        Assert.All(mesh.vertices, v => Assert.Contains(MathF.Round(v.magnitude, 3), new[] { 9.2f, 10.8f }));
    }

    [Fact]
    public void TheRotatorSweepsItsTwoMarkersOppositeWays()
    {
        GameObject go = Inactive("Rotator");
        var rotator = go.AddComponent<OrbitRotator>();
        rotator.Forward = new GameObject("Forward").AddComponent<RectTransform>();
        rotator.Reverse = new GameObject("Reverse").AddComponent<RectTransform>();
        go.SetActive(true);

        // After 0.9 s the forward marker is at x -47.5 and the reverse marker mirrors it at 47.5.
        // By 5.4 s the forward marker is back at 0.
        Run(0.9f);
        Assert.Equal(-47.5f, rotator.Forward.localPosition.x, 0.01f);
        Assert.Equal(47.5f, rotator.Reverse.localPosition.x, 0.01f);
        Run(4.5f);
        Assert.Equal(0, rotator.Forward.localPosition.x, 0.01f);
    }

    [Fact]
    public void CreateCircleBuildsTheRingPath1OneDegreeAVertex()
    {
        // The test keeps nothing from CreateCircle, so the ring is found as the Untagged object
        // named Path1. Vertex i lies at angle i, so vertex 90 is (0,0,5).
        MeshCreator.CreateCircle(5);

        GameObject path = GameObject.FindGameObjectsWithTag("Untagged").Single(go => go.name == "Path1");
        Vector3[] vertices = path.GetComponent<MeshFilter>().mesh.vertices;
        Assert.Equal(360, vertices.Length);
        Near(new Vector3(0, 0, 5), vertices[90], 0.001f);
        for (int i = 0; i < 360; i++)
            Assert.Equal(i, Degrees(vertices[i]), 0.01f);
    }

    [Fact]
    public void UpdateGridDrawsALineMeshWithBothEdgesInBlack()
    {
        GameObject go = new GameObject("Grid");
        var grid = go.AddComponent<GridMesh>();
        // A grid of size 100 with cells of 10 has 11 lines in each direction, and each line takes
        // two indices: 2 × 2 × 11 = 44. The far edges reach (100,0,0) and (0,0,100).
        grid._GridSize = 100;
        grid.CellSize = 10;

        grid.UpdateGrid();
        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        Assert.Equal(MeshTopology.Lines, mesh.GetTopology(0));
        Assert.Equal(2 * 2 * 11, mesh.GetIndices(0).Length);
        Assert.Contains(new Vector3(100, 0, 0), mesh.vertices);
        Assert.Contains(new Vector3(0, 0, 100), mesh.vertices);
        Assert.Equal(Color.black, go.GetComponent<MeshRenderer>().material.color);
    }
}
