using UnityEngine;

/// <summary>
/// Third-person camera that trails the target at a fixed distance, easing toward the target's yaw
/// and height. Following happens in LateUpdate so it sees the target's movement from this frame.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	public GameObject cameraTarget;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float perspectiveZoomSpeed = 0.1f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.1f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void LateUpdate () {
		// When no target is assigned, an object tagged Player must exist, because the lookup
		// result is used directly.
		if(!target) {
			target = GameObject.FindGameObjectWithTag ("Player").transform;
		}
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		// Both values ease by damping times frame time. At 60 fps with heightDamping 2, each frame
		// closes about 3.3% of the remaining gap.
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The offset uses the smoothed yaw rather than the target's, so the camera swings round
		// gradually when the target turns.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
	public void Update(){
		// Zoom acts only with exactly two touches; a third finger stops it.
		if (Input.touchCount == 2) {
			// Store both touches.
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			// For example, fingers moving 100 px closer give a difference of +100, which widens
			// the field of view by 10 degrees at the default speed and zooms out.
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			
				// ... change the field of view based on the change in distance between the touches.
				GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				// Keep the field of view between 20 and 60.
				GetComponent<Camera>().fieldOfView= Mathf.Clamp(GetComponent<Camera>().fieldOfView, 20, 60);
			
		}

	}

}
