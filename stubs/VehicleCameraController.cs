// Stand-in for the vehicle camera asset (EVP.VehicleCameraController): keeps the target and framing
// that CameraControl sets; it moves no camera.
namespace EVP
{
	public class VehicleCameraController : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public class SmoothFollowSettings { public float height, distance; }
	}
}
