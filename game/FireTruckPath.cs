/*
 * Recomputes a navigation-mesh path every frame from this object to the single incident area. It
 * copies the path's corners into the attached LineRenderer so the route is drawn as a polyline.
 */
using UnityEngine;

public class FireTruckPath : MonoBehaviour {

	private UnityEngine.AI.NavMeshPath n_path;
	private float min_distance;
	private LineRenderer lineR;
	public Transform incident_area;
	private int incident_index;

	// Use this for initialization
	void Start () {

		n_path = new UnityEngine.AI.NavMeshPath ();
		lineR = GetComponent<LineRenderer> ();
		min_distance = 999999;
	}
	
	// Update is called once per frame
	void Update () {

		UnityEngine.AI.NavMesh.CalculatePath (transform.position, incident_area.position, UnityEngine.AI.NavMesh.AllAreas, n_path);
		// The vertex count is resized first so that every SetPosition index below is in range.
		lineR.SetVertexCount (n_path.corners.Length);
		for (int i = 0; i < n_path.corners.Length; i++) {
			Debug.Log (i);
			lineR.SetPosition (i, n_path.corners [i]);
		}
	}
}
