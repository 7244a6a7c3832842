/*
 * Builds a flat circular mesh centred on the origin in the XZ plane, as a new GameObject named
 * "Path1" with a MeshFilter and MeshRenderer and no material set.
 */
using UnityEngine;

public static class MeshCreator
{
	public static void CreateCircle(float radius)
	{
		Vector3[] vertices = new Vector3[360];
		
		for(int i = 0;i<360; i++)
		{
			if(i%2 == 0)
			{
				// i is in degrees, 0..359; Cos and Sin take radians, so neighbouring vertices
				// are one degree apart.
				vertices[i] = new Vector3(radius*Mathf.Cos(i%360*Mathf.Deg2Rad),0,radius*Mathf.Sin(i%360*Mathf.Deg2Rad));		
			}else if(i%2 == 1)
			{
				
				vertices[i] = new Vector3((radius+0.00000001F)*Mathf.Cos(i%360*Mathf.Deg2Rad),0,(radius + 0.00000001F)*Mathf.Sin(i%360*Mathf.Deg2Rad));		
			}
		}
			GameObject circle = new GameObject("Path1");
			MeshFilter filter = circle.AddComponent<MeshFilter>();
			circle.AddComponent<MeshRenderer>();
		
		
			Mesh mesh  = new Mesh();
			mesh.vertices = vertices;
			filter.mesh = mesh;
			
			// Three indices per vertex give one triangle per vertex i, joining i, i+1 and i+2. The
			// %360 wraps the last two triangles back onto vertices 0 and 1.
			int[] triangles = new int[vertices.Length * 3];
			for (int i = 0, j = 0; i < 360; i++, j += 3) {
				triangles[j] = i %360 ;
				triangles[j + 1]  = (i +1 )%360;
				triangles[j + 2] =( i + 2 )%360;
			}
			mesh.triangles = triangles;
			mesh.RecalculateBounds();
			mesh.RecalculateNormals();
			
	}
}
