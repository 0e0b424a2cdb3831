/*
 * Merges several mesh instances into one mesh: vertices are moved by each instance's matrix,
 * normals rotated and renormalized, uvs copied, and only the chosen submesh's triangles kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	// Triangle lists only: generateStrips is not used.
	public static Mesh Combine (MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3> ();
		List<Vector3> normals = new List<Vector3> ();
		List<Vector2> uv = new List<Vector2> ();
		List<int> triangles = new List<int> ();

		foreach (MeshInstance combine in combines) {
			// Indices are shifted past the vertices already added: if the first mesh has 24
			// vertices, the second's index 0 becomes 24.
			int offset = vertices.Count;
			foreach (Vector3 vertex in combine.mesh.vertices) {
				vertices.Add (combine.transform.MultiplyPoint (vertex));
			}
			foreach (Vector3 normal in combine.mesh.normals) {
				normals.Add (combine.transform.MultiplyVector (normal).normalized);
			}
			// Each mesh needs uvs and normals for every vertex, so the lists stay in step with the
			// vertices.
			uv.AddRange (combine.mesh.uv);
			foreach (int index in combine.mesh.GetTriangles (combine.subMeshIndex)) {
				triangles.Add (index + offset);
			}
		}

		Mesh mesh = new Mesh ();
		mesh.vertices = vertices.ToArray ();
		mesh.normals = normals.ToArray ();
		mesh.uv = uv.ToArray ();
		mesh.triangles = triangles.ToArray ();
		return mesh;
	}
}
