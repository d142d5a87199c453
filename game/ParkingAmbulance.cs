using UnityEngine;

public class ParkingAmbulance : MonoBehaviour {

	public static bool patient_load;
	public FinalDestination destination;
	public Objective task;

	void Start()
	{
		patient_load = false;
		destination.DeactivateParking ();
	}

	/// <summary>
	/// An incident area loads the patient and opens the hospitals; a hospital completes the
	/// objective once the patient is in.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (!patient_load && System.Array.IndexOf (destination.incident_area, other.gameObject) >= 0) 
		{
			patient_load = true;
			other.gameObject.SetActive (false);
			destination.ActivateParking ();
		}
		else if (patient_load && System.Array.IndexOf (destination.parking_area, other.gameObject) >= 0) 
		{
			task.ObjectiveComplete ();
		}
	}
}
