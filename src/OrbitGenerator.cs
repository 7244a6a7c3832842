/*
 * Gives the object an orbit ring at Start: a flat band 1.6 wide, centred on the object's distance
 * from its parent and drawn with the given material. makeCircle lays the vertices in the XY plane
 * and turns the new GameObject 90 degrees about X so it lies in XZ. The ring is created at the
 * world origin and not parented.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrbitGenerator : MonoBehaviour {
	[Header("Material For Orbit")]
	public Material material;
	[HideInInspector]
	public GameObject Orbit;
	
	// Use this for initialization
	void Start ()
	{
		// A distance of 10 gives 80 points 4.5 degrees apart, between radii 9.2 and 10.8.
		Orbit = makeCircle(this.name+"_ORBIT",Mathf.FloorToInt(this.transform.localPosition.magnitude*8),this.transform.localPosition.magnitude - 0.8F, this.transform.localPosition.magnitude + 0.8F,material);	
	}
	
	public GameObject makeCircle(string name, int numOfPoints, float innerRadius, float outerRadius,Material mat)
	{
		// The name "SUN" creates nothing and returns null.
		if(name != "SUN"){
						float angleChange = 360f / numOfPoints;
						List<Vector3> vertices = new List<Vector3> ();
						List<int> triangles = new List<int> ();
						Quaternion quat = Quaternion.Euler (0, 0, angleChange);

						// Vertices alternate between the outer and inner edges,
						// each pair turned one step about Z.
						vertices.Add (new Vector3 (0, outerRadius, 0));
						vertices.Add (new Vector3 (0, innerRadius, 0));
						vertices.Add (quat * vertices [1]);

						triangles.Add (0);
						triangles.Add (1);
						triangles.Add (2);

						// Each triangle is added before its newest vertex, so the index
						// vertices.Count names the vertex appended at the end of this pass. The
						// 2n-1 passes leave 2n+2 vertices, with the last outer and inner pair back
						// at 360 degrees.
						for (int i = 0; i < numOfPoints*2 -1; i++) {
								if (i % 2 == 1) {
										triangles.Add (vertices.Count - 2);
										triangles.Add (vertices.Count);
										triangles.Add (vertices.Count -1);   
								} else if (i == 0) {
										triangles.Add (vertices.Count - 3);
										triangles.Add (vertices.Count - 1);
										triangles.Add (vertices.Count );
								} else {
										triangles.Add (vertices.Count - 2);
										triangles.Add (vertices.Count - 1);
										triangles.Add (vertices.Count);
								}
								if (i == 0) {
										vertices.Add (quat * vertices [vertices.Count - 3]);
								} else {
										vertices.Add (quat * vertices [vertices.Count - 2]);
								}
						}
						Mesh mesh = new Mesh ();
						mesh.vertices = vertices.ToArray ();
						mesh.triangles = triangles.ToArray ();



						GameObject circle = new GameObject (name);
						MeshRenderer rend = circle.AddComponent<MeshRenderer>();
						MeshFilter filter = circle.AddComponent<MeshFilter>();
						filter.mesh = mesh;
						circle.transform.rotation = Quaternion.Euler (90, 0, 0);

						rend.material = mat; 
						
						return circle;
				}
		return null;
	}
}
