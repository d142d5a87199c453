/*
 * Draws a navigation-mesh route on the attached LineRenderer every frame. Until
 * ParkingAmbulance.patient_load is set, the route leads to the first incident area whose parent is
 * active. After that, the script measures the path to every target and draws the route to the
 * shortest one.
 */
using UnityEngine;

public class AmbulancePath : MonoBehaviour {

	public UnityEngine.AI.NavMesh nav;
	private UnityEngine.AI.NavMeshPath n_path;
	private float distance;
	private float min_distance;
	private int target_index;
	private int is_target_change;
	private LineRenderer lineR;
	public Transform[] incident_area;
	public Transform[] target;
	private int incident_index;
	private bool check;

	// Use this for initialization
	void Start () {

		n_path = new UnityEngine.AI.NavMeshPath ();
		lineR = GetComponent<LineRenderer> ();
		// Sentinel larger than any expected path length, so the first measured path replaces it.
		// It is reset again after each frame's search.
		min_distance = 999999;
		// Picks the first incident area whose parent object is active. If none is active,
		// incident_index stays 0.
		for(int i=0;i<incident_area.Length;i++)
		{
			if (incident_area [i].transform.parent.gameObject.activeSelf) 
			{
				incident_index = i;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (!ParkingAmbulance.patient_load) 
		{
			UnityEngine.AI.NavMesh.CalculatePath (transform.position, incident_area [incident_index].position, UnityEngine.AI.NavMesh.AllAreas, n_path);
			lineR.SetVertexCount (n_path.corners.Length);
			for (int i = 0; i < n_path.corners.Length; i++) {
				lineR.SetPosition (i, n_path.corners [i]);
			}
		}
		if (ParkingAmbulance.patient_load) 
		{
			for (int i = 0; i < target.Length; i++) {
				UnityEngine.AI.NavMesh.CalculatePath (transform.position, target [i].position, UnityEngine.AI.NavMesh.AllAreas, n_path);
				// Path length is the sum of the straight segments between consecutive corners. For
				// example, corners 3 and then 4 units apart give 7. A path with fewer than two
				// corners sums to 0.
				for (int j = 0; j < n_path.corners.Length-1; j++) 
				{
					distance += Vector3.Distance (n_path.corners [j], n_path.corners [j + 1]);
				}
				if (min_distance > distance) 
				{
					min_distance = distance;
					target_index = i;
				}
				// Cleared so the next target's length starts from zero.
				distance = 0;
			}
			UnityEngine.AI.NavMesh.CalculatePath (transform.position, target [target_index].position, UnityEngine.AI.NavMesh.AllAreas, n_path);
			lineR.SetVertexCount (n_path.corners.Length);
			for (int i = 0; i < n_path.corners.Length; i++) {
				lineR.SetPosition (i, n_path.corners [i]);
			}
			// Restores the sentinel for the next frame, while target_index keeps the last winner.
			min_distance = 999999;
		}
	}
}
