/*
 * Points the shared vehicle follow camera at one subject chosen by index: 0 is the ambulance, 1
 * the fire truck, 2 the lifter and 3 a structure. Each subject gets its own follow height and
 * distance.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public EVP.VehicleCameraController camera_view;
	public Transform ambulance;
	public Transform fire_truck;
	public Transform lifter;
	public GameObject[] strature;

	public void Target(int index)
	{
		if (index == 0) 
		{
			camera_view.target = ambulance;
			camera_view.smoothFollowSettings.height = 4;
			camera_view.smoothFollowSettings.distance = 12;
		} 
		else if (index == 1) 
		{
			camera_view.target = fire_truck;
			camera_view.smoothFollowSettings.height = 4;
			camera_view.smoothFollowSettings.distance = 14;
		}
		else if (index == 2) 
		{
			camera_view.target = lifter;
			Debug.Log (AttachAeroplane.is_aeroplane_load+" camera control");
			// A loaded lifter gets closer framing (height 2, distance 4) than an empty one (height
			// 4, distance 9).
			if (AttachAeroplane.is_aeroplane_load) 
			{
				camera_view.smoothFollowSettings.height = 2;
				camera_view.smoothFollowSettings.distance = 4;
			} 
			else 
			{
				camera_view.smoothFollowSettings.height = 4;
				camera_view.smoothFollowSettings.distance = 9;
			}
		}
		else if (index == 3) 
		{
			// There is no break, so the last element with an active parent becomes the target. If
			// none has an active parent, the target is unchanged, but height and distance are
			// still set.
			for (int i = 0; i < strature.Length ; i++) 
			{
				if (strature[i].transform.parent.gameObject.activeSelf) 
				{
					Debug.Log ("i : "+i+"   "+strature [i].activeSelf);
					camera_view.target = strature [i].transform;
				}
			}
			camera_view.smoothFollowSettings.height = 2;
			camera_view.smoothFollowSettings.distance = 5;
		}
	}
}
