/*
 * Docks the lifter and loads the plane in two steps. Check runs when the lifter enters its parking
 * trigger: it snaps the lifter to a fixed pose, freezes its position, hides the driving controls
 * and shows the attach button. ConnectAeroplane runs from that button: it disables the plane's
 * colliders, parents the plane to the lifter at a fixed local offset, unfreezes the lifter,
 * restores the controls and switches the camera to the lifter.
 */
using UnityEngine;

public class AttachAeroplane : MonoBehaviour {

	public GameObject plane;
	public GameObject lifter;
	public LevelManager manager;
	public Rigidbody lifter_rigidbody;
	public GameObject position_aeroplane;
	public GameObject attach_btn;
	public static bool is_aeroplane_load;
	public GameObject lifter_position;
	public CameraControl camera_view;
	public GameObject parking;
	public GameObject[] plane_collider;
	static bool check;
	public GameObject parking_off;

	public void Awake()
	{
		is_aeroplane_load = false;
	}
	public void Check()
	{
		Debug.Log ("Count "+LifterParking.count);
		lifter.transform.position = lifter_position.transform.position;
		lifter.transform.rotation = Quaternion.Euler (0, 270, 0);
		manager.AllControllersOff ();
		lifter_rigidbody.constraints = RigidbodyConstraints.FreezePosition;
		attach_btn.SetActive (true);
		Debug.Log ("1");
	}

	public void ConnectAeroplane()
	{
		attach_btn.SetActive (false);
		check = true;
		for (int i = 0; i < plane_collider.Length; i++) 
		{
			plane_collider [i].SetActive (false);
		}
		plane.transform.parent = lifter.transform;
		plane.transform.localPosition = new Vector3 (0.1f, 7f, -16.6f);
		parking_off.SetActive (false);
		lifter_rigidbody.constraints = RigidbodyConstraints.None;
		// Set before Target(2), because CameraControl reads this flag to choose the closer loaded
		// framing.
		is_aeroplane_load = true;
		manager.AllControllersOn ();
		camera_view.Target (2);
		parking.SetActive (true);
	}
}
