/*
 * Turns the object about its Y axis while one finger drags across the central half of the screen,
 * unless TouchControl.controle_active shows a driving control is held. UnityEditor applies a fixed
 * yaw each frame the left mouse button is down inside a wider region.
 */
using UnityEngine;

[System.Serializable]
public class CameraOrbit : MonoBehaviour {

	private float h = 0;
	private float v = 0;
	private float horozontalSpeed;
	private float verticalSpeed;
	
	public CameraOrbit()
	{
		horozontalSpeed = 2.0f;
		verticalSpeed = 2.0f;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		
			
			if(Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				Vector2 toch_point = Input.GetTouch(0).position;
				
				// The bounds use integer division, so a 1080-pixel-wide screen accepts x from 271
				// to 809.
				if(toch_point.x > Screen.width / 4 && 
				   toch_point.x < Screen.width / 4 * 3 && 
				   toch_point.y > Screen.height / 4	&& 
				   toch_point.y < Screen.height / 4 * 3 && 
				   touch.phase == TouchPhase.Moved && 
				   !TouchControl.controle_active)
				{
					// Yaw is in degrees and scales with the finger's horizontal movement since the
					// last frame: a 10-pixel drag at speed 2 turns 20 degrees.
					float yaw = verticalSpeed * (touch.deltaPosition.x);
	       			transform.Rotate(h, 0, 0);
					
					transform.Rotate(0, yaw, 0);
				}
			}
			
		
	}
	
	public virtual void  UnityEditor()
	{
		Vector2 toch_point = Input.mousePosition;
				if(toch_point.x > Screen.width / 6 && 
				   toch_point.x < Screen.width / 3 * 2.5f && 
				   toch_point.y > Screen.height / 6	&& 
				   toch_point.y < Screen.height / 2 * 3 &&
				  Input.GetMouseButton(0))
				
				{
					float yaw = verticalSpeed * (1);
	       			transform.Rotate(h, 0, 0);
					
					transform.Rotate(0, yaw, 0);
				}
	}
}
