/*
 * Builds a flat square line grid on the XZ plane from _GridSize and CellSize, then assigns it to
 * this object's MeshFilter with a black Sprites/Default material.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class GridMesh : MonoBehaviour
{
    [Range(1,10000)]
    public int _GridSize;
    [Range(1,10000)]
    public int CellSize;

    public void UpdateGrid()
    {
        int GridSize = _GridSize;

        MeshFilter mf = gameObject.GetComponent<MeshFilter>();
        Mesh mesh = new Mesh();
        List<Vector3> vertices = new List<Vector3>();
        List<int> indices = new List<int>();

        // Integer division: 100/10 gives 10 cells each way, so lines at 0 through 100.
        for (int z = 0; z <= GridSize / CellSize; z++)
        {
            // Each pass adds four vertices and two index pairs: one line along z at x =
            // z*CellSize, and one along x at the same z. For 100/10, that is 11 passes, 44
            // vertices and 22 lines.
            vertices.Add(new Vector3(z * CellSize, 0, 0));
            vertices.Add(new Vector3(z * CellSize, 0, GridSize));

            vertices.Add(new Vector3(0, 0, z * CellSize));
            vertices.Add(new Vector3(GridSize, 0, z * CellSize));

            indices.Add(4 * z);
            indices.Add((4 * z)+1);

            indices.Add((4 * z)+2);
            indices.Add((4 * z)+3);

        }
        Debug.LogError(vertices.Count + "     " + indices.Count);

        mesh.vertices = vertices.ToArray();
        // In the Lines topology, each consecutive index pair is one segment.
        mesh.SetIndices(indices.ToArray(), MeshTopology.Lines, 0);

        mf.mesh = mesh;

            MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();

            mr.material = new Material(Shader.Find("Sprites/Default"));
            mr.material.color = Color.black;
    }
}
