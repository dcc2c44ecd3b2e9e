/*
 * Drives a four-wheel car from touch input. On each physics step, ForAndroidDevice sets rear motor
 * and brake torque from TouchControl.moveCar and front steering from the SteeringControl x on
 * joystickControl, and then Handbrake may override the rear torques. The wheel meshes are spun
 * from each collider's rpm, and the front ones are turned to the steer angle. While
 * TouchControl.controle_active is false, drag builds up each step until the body is frozen
 * kinematic. Start picks the body material from Slider.car_apply_texture, lowers the centre of
 * mass and leaves the body kinematic, so it cannot move until isKinematic is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Car_Controller : MonoBehaviour
{
	// Wheel Colliders
	public WheelCollider wheel_FL;
	public WheelCollider wheel_FR;
	public WheelCollider wheel_RL;
	public WheelCollider wheel_RR;
	// End Wheel Colliders
	
	// Wheel Objects
	public Transform wheel_FL_Trans;
	public Transform wheel_FR_Trans;
	public Transform wheel_RL_Trans;
	public Transform wheel_RR_Trans;
	// End Wheel Objects
	
	// Motor
	public int maxtorque = 40;
	public float lowestSpeedAtspeed = 30;
	public float lowspeedsteerangle = 35;
	public float highspeedsteerangle = 15;
	public float deceleration = 40;
	// End Motor
	
	// Speed
	public float currentspeed;
	public float topspeed = 50;
	public float maxreversespeed = 25;
	// End Speed
	
	// Handbrake
	public bool braked;
	public float maxBrakeTorque = 100;
	// End Handbrake
	
	//GUITexture
	public GUITexture joystickControl;
	public GameObject shipBody;
	public List<Material> shipBodyMaterial = new List<Material>();
	//END GUITexture

	public virtual void Start()
	{
		// Make the center of Gravity of vehicle lower
		var vehicleCenterOfMass = rigidbody.centerOfMass;
		vehicleCenterOfMass.y = -0.9f;
		rigidbody.centerOfMass = vehicleCenterOfMass;

		//To apply correct material to each car.
		if (Slider.car_apply_texture == 1)
		{
			// Values 1 to 4 select list entries 0 to 3, so the list needs at least that many
			// entries; any other value keeps the current material.
			shipBody.renderer.material = shipBodyMaterial[0];
		}
		else if (Slider.car_apply_texture == 2)
		{
			shipBody.renderer.material = shipBodyMaterial[1];
		}
		else if (Slider.car_apply_texture == 3)
		{
			shipBody.renderer.material = shipBodyMaterial[2];
		}
		else if (Slider.car_apply_texture == 4)
		{
			shipBody.renderer.material = shipBodyMaterial[3];
		}
		transform.rigidbody.isKinematic = true;
		transform.rigidbody.mass = 1250;
		transform.rigidbody.freezeRotation = false;
	}

	public virtual void FixedUpdate()
	{
		// Order matters: Controle sets motor and brake torques first, and Handbrake then
		// overwrites the rear ones while it is held.
		Controle();
		Handbrake();
		// rpm / 60 gives revolutions per second, times 360 gives degrees per second, times the
		// step time gives this step's spin; at 120 rpm and 0.02 s that is 2 * 360 * 0.02 = 14.4
		// degrees about local x.
		wheel_FL_Trans.Rotate(wheel_FL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheel_FR_Trans.Rotate(wheel_FR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheel_RL_Trans.Rotate(wheel_RL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheel_RR_Trans.Rotate(wheel_RR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		// Steering Wheel Rotation
		float steerFL = wheel_FL.steerAngle - wheel_FL_Trans.localEulerAngles.z;
		Vector3 eulerFL = wheel_FL_Trans.localEulerAngles;
		eulerFL.y = steerFL;
		wheel_FL_Trans.localEulerAngles = eulerFL;
		float steerFR = wheel_FR.steerAngle - wheel_FR_Trans.localEulerAngles.z;
		Vector3 eulerFR = wheel_FR_Trans.localEulerAngles;
		eulerFR.y = steerFR;
		wheel_FR_Trans.localEulerAngles = eulerFR;
		// End Steering Wheel Rotation
		if (!TouchControl.controle_active)
		{
			// Without active control, drag rises by 0.1 per step; starting from 0.8, it passes 10
			// after about 93 steps, then jumps to 50, the body turns kinematic and moveCar is
			// zeroed.
			transform.rigidbody.drag = transform.rigidbody.drag + 0.1f;
			if (transform.rigidbody.drag > 10)
			{
				transform.rigidbody.drag = 50;
				transform.rigidbody.isKinematic = true;
				TouchControl.moveCar = 0;
			}
		}
		else
		{
			transform.rigidbody.drag = 0.8f;
		}
	}

    public virtual void Update()
    {
        // Assigned every frame, this replaces any other constraints with a freeze of rotation
        // about y alone.
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationY;
    }

	public virtual void Controle()
	{
			ForAndroidDevice();
	}

	public virtual void ForAndroidDevice()
	{
		// Calculate Speed
		currentspeed = 2 * Mathf.PI * wheel_RL.radius * wheel_RL.rpm * 60 / 1000;
		currentspeed = Mathf.Round(currentspeed);
		// End Calculating Speed
		
		// Motor Controle
		if (!(currentspeed >= topspeed) && !(currentspeed <= -maxreversespeed))
		{
			wheel_RL.motorTorque = maxtorque * TouchControl.moveCar;
			wheel_RR.motorTorque = maxtorque * TouchControl.moveCar;
		}
		else
		{
			wheel_RL.motorTorque = 0;
			wheel_RR.motorTorque = 0;
		}
		// End Motor Controle
		
		// Steering Wheel Controle
		float lowspeedfactor = rigidbody.velocity.magnitude / lowestSpeedAtspeed;
		float speedFsteerangle = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, lowspeedfactor);
		// The joystick's x scales the angle and sets its sign; an x of 0 straightens the front
		// wheels.
		speedFsteerangle *= ((SteeringControl)joystickControl.GetComponent(typeof(SteeringControl))).x;
		wheel_FL.steerAngle = speedFsteerangle;
		wheel_FR.steerAngle = speedFsteerangle;
		// End Steering Wheel Controle
		
		if (speedFsteerangle != 0)
		{
			transform.rigidbody.freezeRotation = false;
		}
		// With no drive input, the rear wheels get the deceleration brake torque, so the car slows
		// instead of coasting.
		if (TouchControl.moveCar == 0)
		{
			wheel_RL.brakeTorque = deceleration;
			wheel_RR.brakeTorque = deceleration;
		}
		else
		{
			wheel_RL.brakeTorque = 0;
			wheel_RR.brakeTorque = 0;
		}
	}

	/// <summary>
	/// Same speed, torque and brake logic as ForAndroidDevice, but steering comes from the
	/// Horizontal input axis; Controle does not call it.
	/// </summary>
	public virtual void ForUnityEditor()
	{
		// Calculate Speed
		currentspeed = 2 * Mathf.PI * wheel_RL.radius * wheel_RL.rpm * 60 / 1000;
		currentspeed = Mathf.Round(currentspeed);
		// End Calculating Speed
		
		// Motor Controle
		if (!(currentspeed >= topspeed) && !(currentspeed <= -maxreversespeed))
		{
			wheel_RL.motorTorque = maxtorque * TouchControl.moveCar;
			wheel_RR.motorTorque = maxtorque * TouchControl.moveCar;
		}
		else
		{
			wheel_RL.motorTorque = 0;
			wheel_RR.motorTorque = 0;
		}
		// End Motor Controle
		
		// Steering Wheel Controle
		float lowspeedfactor = rigidbody.velocity.magnitude / lowestSpeedAtspeed;
		float speedFsteerangle = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, lowspeedfactor);
		speedFsteerangle *= Input.GetAxis("Horizontal");
		wheel_FL.steerAngle = speedFsteerangle;
		wheel_FR.steerAngle = speedFsteerangle;
		// End Steering Wheel Controle
		
		if (Input.GetAxis("Horizontal") != 0)
		{
			transform.rigidbody.freezeRotation = false;
		}
		if (TouchControl.moveCar == 0)
		{
			wheel_RL.brakeTorque = deceleration;
			wheel_RR.brakeTorque = deceleration;
		}
		else
		{
			wheel_RL.brakeTorque = 0;
			wheel_RR.brakeTorque = 0;
		}
	}

	public virtual IEnumerator RigidbodyKinematic(float time, bool isKinematic)
	{
		yield return new WaitForSeconds(time);
		transform.rigidbody.isKinematic = isKinematic;
	}

	/// <summary>
	/// StopCoroutine with a string stops only RigidbodyKinematic coroutines that were started by
	/// that name.
	/// </summary>
	public virtual IEnumerator StopPreviosKinematic()
	{
		yield return new WaitForSeconds(0.01f);
		StopCoroutine("RigidbodyKinematic");
	}

	public virtual void Handbrake()
	{
		// braked is recomputed each step, so releasing both Jump and the touch handbrake clears it
		// at once.
		if (Input.GetButton("Jump") || TouchControl.handbrake == true)
		{
			braked = true;
		}
		else
		{
			braked = false;
		}
		if (braked)
		{
			// Because this runs after Controle, these values replace the drive and deceleration
			// torques set there for this step.
			wheel_RL.brakeTorque = maxBrakeTorque;
			wheel_RR.brakeTorque = maxBrakeTorque;
			wheel_RL.motorTorque = 0;
			wheel_RR.motorTorque = 0;
		}
	}
}
