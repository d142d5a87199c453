/*
 * Turns the parking markers on or off. Turning them off also re-enables one incident marker: the
 * first one whose parent object is active.
 */
using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public GameObject[] parking_area;
	public GameObject[] incident_area;

	public void ActivateParking()
	{
		for (int i = 0; i < parking_area.Length; i++) 
		{
			parking_area [i].SetActive (true);
		}
	}

	public void DeactivateParking()
	{
		for (int i = 0; i < parking_area.Length; i++) 
		{
			parking_area [i].SetActive (false);
		}
		for (int i = 0; i < incident_area.Length; i++) 
		{
			if (incident_area [i].transform.parent.gameObject.activeSelf) 
			{
				incident_area [i].SetActive (true);
				break;
			}
		}
	}
}
