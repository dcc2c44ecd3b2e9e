/*
 * Turns touches on the six named gear colliders into driving input for the Car_Controller on the
 * object named "Player_car". A ray from cam1 through each touch finds the collider. Forward gears
 * set moveCar to 1 with maxtorque and topspeed, and reverse gears set it to -1 with maxtorque and
 * maxreversespeed. Arrow eases toward a dial angle for each gear, with 180 as neutral.
 * TouchControl.controle_active is raised while a gear is held, which the camera orbit scripts
 * check to stay still, and isStop carries a stop request into the next frame.
 */
using UnityEngine;
	
	[System.Serializable]
	public class RayCastController : MonoBehaviour
	{
		public Camera cam1;
		public Transform Arrow;
		public Rigidbody boat;
	
		public Car_Controller carControllerScript;
		public Transform carControllerTransform;
	
		/// <summary>
		/// When true, the next ForAndroidDevice call sets moveCar to zero and eases Arrow back to
		/// neutral.
		/// </summary>
		public bool isStop;
	
		public RayCastController()
		{
			// Starts stopped, so the car does not move before a gear is touched.
			isStop = true;
		}
	
		public virtual void  Awake()
		{
			// Lets several touches arrive at once, so ForAndroidDevice can raycast each one.
			Input.multiTouchEnabled = true;
		}
	
	
		public virtual void  Start()
		{
			// GameObject.Find returns null when no object has this exact name, and the next line
			// then throws.
			carControllerTransform = GameObject.Find("Player_car").transform;
			carControllerScript = (Car_Controller)carControllerTransform.GetComponent (typeof(Car_Controller));
			// The flag is static, so it is cleared here in case it stayed set from a previous
			// scene.
			TouchControl.controle_active = false;
		}

		public virtual void  Update()
		{
			ForAndroidDevice();
		}
	
		/// <summary>
		/// The mouse version of ForAndroidDevice. While the button is held it also switches the car
		/// rigidbody's kinematic state through the RigidbodyKinematic coroutine, and releasing the
		/// button clears controle_active.
		/// </summary>
		public virtual void  ForUnityEditor()	// Unity Only
		{
		if (Input.GetMouseButton (0)) {
				Ray ray = cam1.camera.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
		
				if (Physics.Raycast (ray, out hit, 100)) {
					if (hit.collider.name == "ForwardFull" || hit.collider.name == "ForwardHalf" || hit.collider.name == "ForwardSlow" || hit.collider.name == "ReverseFull" || hit.collider.name == "ReverseHalf" || hit.collider.name == "ReverseSlow") {
						TouchControl.controle_active = true;
						StartCoroutine (carControllerScript.RigidbodyKinematic (0.01f, false));
						isStop = false;
					} else {
						TouchControl.controle_active = false;
						StartCoroutine (carControllerScript.RigidbodyKinematic (1, true));
						isStop = true;
					}
		
					if (hit.collider.name == "ForwardFull") {
						TouchControl.moveCar = 1;
						carControllerScript.maxtorque = 20;
						carControllerScript.topspeed = 15;
		
						// Slerp with Time.deltaTime * 2 covers a fraction of the remaining angle
						// each frame, about 3% at 60 fps, so the needle eases in instead of
						// snapping.
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 60, 270), Time.deltaTime * 2);
		
					} else if (hit.collider.name == "ForwardHalf") {
						TouchControl.moveCar = 1;
						carControllerScript.maxtorque = 15;
						carControllerScript.topspeed = 10;
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 90, 270), Time.deltaTime * 2);
		
					} else if (hit.collider.name == "ForwardSlow") {
				
						TouchControl.moveCar = 1;
						carControllerScript.maxtorque = 10;
						carControllerScript.topspeed = 5;
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 115, 270), Time.deltaTime * 2);
		
					}
		
		
					if (hit.collider.name == "ReverseFull") {
						TouchControl.moveCar = -1;
						carControllerScript.maxtorque = 16;
						carControllerScript.maxreversespeed = 3;
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 300, 270), Time.deltaTime * 2);
		
					} else if (hit.collider.name == "ReverseHalf") {
						TouchControl.moveCar = -1;
						carControllerScript.maxtorque = 12;
						carControllerScript.maxreversespeed = 2;
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 270, 270), Time.deltaTime * 2);
		
					} else if (hit.collider.name == "ReverseSlow") {
						TouchControl.moveCar = -1;
						carControllerScript.maxtorque = 8;
						carControllerScript.maxreversespeed = 1;
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 245, 270), Time.deltaTime * 2);
		
					}
				}
			} else {
				TouchControl.controle_active = false;
				Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
			}
			if (isStop) {
				TouchControl.moveCar = 0;
				Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
			}
		}
	
		public virtual void  ForAndroidDevice()	//This works both Android and Ios
		{
		// Uses the isStop value left by the previous frame's touches, so a release stops the car
		// one frame later.
		if (isStop) {
			TouchControl.moveCar = 0;
			Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
		}
		Ray ray;
		foreach (Touch touch in Input.touches) {
				ray = cam1.camera.ScreenPointToRay (touch.position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100.0f)) {
					// These five phases are all of TouchPhase, so every touch whose ray hits
					// something reaches the name test.
					if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved 
							|| touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Canceled 
							|| touch.phase == TouchPhase.Ended) 
					if (hit.collider.name == "ForwardFull" || hit.collider.name == "ForwardHalf" || hit.collider.name == "ForwardSlow" || hit.collider.name == "ReverseFull" || hit.collider.name == "ReverseHalf" || hit.collider.name == "ReverseSlow") {
						TouchControl.controle_active = true;
						// Touching a gear makes the car rigidbody non-kinematic, so physics can
						// move it.
						carControllerScript.transform.rigidbody.isKinematic = false;
						isStop = false;
					} else {
						// Hitting any other collider releases control. With several touches, the
						// last touch that hits something sets these flags.
						TouchControl.controle_active = false;
						isStop = true;
					}
					// Gear values are applied only while the finger is still down.
					if (touch.phase != TouchPhase.Canceled
							&& touch.phase != TouchPhase.Ended) {
						if (hit.collider.name == "ForwardFull") {
							TouchControl.moveCar = 1;
							carControllerScript.maxtorque = 20;
							carControllerScript.topspeed = 15;
		
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 60, 270), Time.deltaTime * 2);
		
						} else if (hit.collider.name == "ForwardHalf") {
							TouchControl.moveCar = 1;
							carControllerScript.maxtorque = 15;
							carControllerScript.topspeed = 10;
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 90, 270), Time.deltaTime * 2);
		
						} else if (hit.collider.name == "ForwardSlow") {
		
							TouchControl.moveCar = 1;
							carControllerScript.maxtorque = 10;
							carControllerScript.topspeed = 5;
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 115, 270), Time.deltaTime * 2);
		
						}
		
		
						// Forward and reverse are separate chains, but because the names differ,
						// at most one branch runs per touch.
						if (hit.collider.name == "ReverseFull") {
							TouchControl.moveCar = -1;
							carControllerScript.maxtorque = 16;
							carControllerScript.maxreversespeed = 3;
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 300, 270), Time.deltaTime * 2);
		
						} else if (hit.collider.name == "ReverseHalf") {
							TouchControl.moveCar = -1;
							carControllerScript.maxtorque = 12;
							carControllerScript.maxreversespeed = 2;
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 270, 270), Time.deltaTime * 2);
		
						} else if (hit.collider.name == "ReverseSlow") {
							TouchControl.moveCar = -1;
							carControllerScript.maxtorque = 8;
							carControllerScript.maxreversespeed = 1;
							Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 245, 270), Time.deltaTime * 2);
		
						}
					} else if (touch.phase == TouchPhase.Ended) {
						// Lifting a finger off a gear undoes the isStop = false that was set just
						// above for the same touch.
						isStop = true;
					}
				}
			}
	
		}
	}
