using UnityEngine;

public class GizmoObject : MonoBehaviour
{
	public Color GColor = Color.white;
	public float GSize = 1f;
	
	void OnDrawGizmos()
	{
		// Both the matrix scale and the cube size use GSize, so the drawn edge is GSize squared.
		// For example, a size of 2 draws an edge of 4.
		Matrix4x4 rotationMatrix = Matrix4x4.TRS( transform.position , transform.rotation, Vector3.one * GSize );
		Gizmos.matrix = rotationMatrix;
		Gizmos.color = GColor;
		Gizmos.DrawCube( Vector3.zero, Vector3.one * GSize);
	}
}
