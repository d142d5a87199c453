/*
 * Keeps a camera behind and above a target, and lets the user swing it around and up or down by
 * dragging. Each LateUpdate eases the camera's yaw toward the target's yaw plus angle_offsetX, and
 * its height toward the target's y plus height_offsetY, then looks at the target. Update turns
 * mouse drags in the editor, or single-finger touches elsewhere, into those two offsets. Input
 * only counts when it lands outside the four screen rectangles and inCraneControl is false. While
 * dragging, both damping values go up to 6 so the camera follows faster, and they drop back to 2
 * on release. Setting isPaused stops both updates.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollowOld : MonoBehaviour {

	
	public Transform target;                      
	
	public float distance = 5.0f;        
	public float height = 9.0f;            
	
	/// <summary>
	/// Used with Time.deltaTime as the Lerp fraction, so a value of 6 at 60 fps closes 10% of the
	/// remaining gap each frame.
	/// </summary>
	public float heightDamping = 5.0f;   
	public float rotationDamping = 2.0f;

	[HideInInspector]
	public bool isPaused = false;		// Pause flag. If = true, then stop all actions.

	private float wantedRotationAngle;
	private float wantedHeight;

	private Quaternion currentRotation;
	private float currentRotationAngle;
	private float currentHeight;
	
	/// <summary>
	/// Yaw in degrees added to the target's yaw, built up from horizontal drags with no limit.
	/// </summary>
	private float angle_offsetX = 0;
	/// <summary>
	/// Added to the target's y to give the wanted camera height; it is clamped to 3..9 with the
	/// mouse and 3..3.33 with touch.
	/// </summary>
	private float height_offsetY = 0;

	private Vector3 touch1;
	private Vector3 touch2;
	
	public int platform;

	public Rect rect1;
	public Rect rect2;
	public Rect rect3;
	public Rect rect4;
	public bool inCraneControl;
	
	public float w = Screen.width, h = Screen.height;
	
	
	public virtual void Start ()
	{
		platform = (int)Application.platform;

		// The rects are laid out on an 800x480 reference screen and scaled to pixels; they use a
		// top-left origin, which is why input y is flipped before testing.
		rect1 = new Rect (getX (0), getY (0), getX (800), getY (150));
		rect2 = new Rect (getX (0), getY (280), getX (800), getY (200));
		rect3 = new Rect (getX (600), getY (0), getX (120), getY (480));
				
		SetTarget(target);
	}

	public virtual void SetTarget(Transform obj)
	{
		target = obj;
		angle_offsetX = 0;
		// Resets the view so a new target starts directly behind it, at the top of the mouse
		// height range.
		height_offsetY = 9;
	}
	
	public virtual void Update () 
	{
		// Check the flag before the main loop.
		// If the flag is true, then return
		if (isPaused)
			return;
		
		height += 0.01f;	// Fai cho no zoom out tu tu

		int x1, x2, y1, y2;
		
		if (platform == (int)RuntimePlatform.WindowsEditor || platform == (int)RuntimePlatform.OSXEditor) {
			if (!rect1.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if (!rect2.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if (!rect3.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if (!rect4.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !inCraneControl) {

					if (Input.GetMouseButtonDown (0)) {
						touch1 = Input.mousePosition;
						touch2 = Input.mousePosition;
					}
				
					if (Input.GetMouseButton (0)) {
					
						x1 = (int)touch1.x;
						x2 = (int)Input.mousePosition.x;
					
						y1 = (int)touch2.y;
						y2 = (int)Input.mousePosition.y;
					
						// This is integer division, so a 5-pixel drag adds 2 degrees and a 1-pixel
						// drag adds nothing.
						angle_offsetX += (x2 - x1) / 2;
						// Dragging up lowers the camera: moving 40 pixels up subtracts 2.
						height_offsetY -= (y2 - y1) / 20f;
						if (height_offsetY < 3)
							height_offsetY = 3;
						if (height_offsetY > 9)
							height_offsetY = 9;

						rotationDamping = 6;
						heightDamping = 6;
					
						// Storing the position every frame makes the next delta per frame rather
						// than since the press.
						touch1 = Input.mousePosition;
						touch2 = Input.mousePosition;
					}
			
					if (Input.GetMouseButtonUp (0)) {
						rotationDamping = 2;
						heightDamping = 2;
					}
				}
		}
			
		else {
			// The loop only runs when exactly one touch is present, so multi-finger gestures are
			// ignored.
			for (int i = 0; i < Input.touchCount && Input.touchCount == 1; i++) {
				Touch t = Input.GetTouch (i);  
			
				if (!rect1.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)))
				if (!rect2.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)))
				if (!rect4.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)))
				if (!(rect3.Contains (new Vector2 (t.position.x, Screen.height - t.position.y))) && !inCraneControl) {
				
						if (t.phase == TouchPhase.Began) {
							touch1 = t.position;
							touch2 = t.position;
						}
				
						if (t.phase == TouchPhase.Moved) {
							x1 = (int)touch1.x;
							x2 = (int)Input.mousePosition.x;
						
							y1 = (int)touch2.y;
							y2 = (int)Input.mousePosition.y;
						
							angle_offsetX += (x2 - x1) / 2;
							// The sign is the opposite of the mouse branch: here dragging up
							// raises the camera.
							height_offsetY += (y2 - y1) / 20f;
							if (height_offsetY < 3)
								height_offsetY = 3;
							if (height_offsetY > 3.33f)
								height_offsetY = 3.33f;

							touch1 = t.position;
							touch2 = t.position;
						
							rotationDamping = 6;
							heightDamping = 6;
						}
					
						if (t.phase == TouchPhase.Ended) {
							rotationDamping = 2;
							heightDamping = 2;
						}
					} 
			}
		}
	}
	
	public virtual void LateUpdate () 
	{	
		// Check the flag before the main loop.
		// If the flag is true, then return
		if (isPaused)
			return;
		
		// Early out if we don't have a target
		if (!target)
			return;
		
        	// Calculate the current rotation angles
		wantedRotationAngle = target.eulerAngles.y + angle_offsetX;
		wantedHeight = target.position.y + height_offsetY;
		
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
        	
		//	Set the position of the camera on the x-z plane to:
        	//	distance meters behind the target
		transform.position = target.position;
		// The offset is rotated by yaw alone, so it stays flat; the height is applied on the next
		// line.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		 //Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	public virtual void OnGUI ()
	{

	}
	
	public virtual float getX(float valX)
	{
		// For example, 600 on a 1600-pixel-wide screen gives 1200.
		return valX / 800 * Screen.width;
	}
	
	public virtual float getY(float valY)
	{
		// For example, 280 on a 960-pixel-high screen gives 560.
		return valY / 480 * Screen.height;
	}
}
