/*
 * Orbits the camera around target at a fixed distance, driven by touch drags and skipped while
 * TouchControl.controle_active is set. Horizontal drag changes yaw x, and vertical drag changes
 * pitch y, which is clamped to yMinLimit..yMaxLimit. Position and rotation change only on frames
 * that have a moving touch.
 */
using UnityEngine;


[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class Camera_rotation : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	 public int yMinLimit;
	 public int yMaxLimit;

	private float x;
	private float y;
	public int xsign;

 	public  Camera_rotation()
	{
		distance = 10.0f;
		xSpeed = 250.0f;
		ySpeed = 120.0f;
		yMinLimit = -20;
		yMaxLimit = 80;
		xsign = 1;
	}
	
	public virtual void  Start (){
		// The orbit starts from the camera's own rotation, so the first drag doesn't snap it.
		Vector3 angles = transform.rotation.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
		
	public virtual void  LateUpdate ()
	{
		if (!TouchControl.controle_active) {
			
			Vector3 up = transform.TransformDirection (Vector3.up);
			Vector3 up1 = target.TransformDirection (Vector3.up);
			// When the camera's up and the target's up point apart, horizontal drag is inverted so
			// the orbit still follows the finger.
			if (Vector3.Dot (up, up1) >= 0)
				xsign = 1;
			else
				xsign = -1;
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Moved) {
					x += xsign * touch.deltaPosition.x * xSpeed * 0.02f;
					y -= touch.deltaPosition.y * ySpeed * 0.02f;
			
					y = ClampAngle (y, yMinLimit, yMaxLimit);
			
					Quaternion rotation = Quaternion.Euler (y, x, 0);
					// Places the camera distance units behind the target along the rotated forward
					// axis.
					Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
			
					transform.rotation = rotation;
					transform.position = position;
				}
			}
		}
	}

	/// <summary>
	/// Wraps at most one full turn and then clamps: -370 becomes -10, which is inside the default
	/// -20..80 range.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
