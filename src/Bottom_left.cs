/*
 * Trigger volume that sets Car_parked._leftbottom and hi true when a PlayerCar-tagged collider
 * enters, and clears the flag for any other collider.
 */
using System;
using UnityEngine;

[Serializable]
public class Bottom_left : MonoBehaviour
{
    public bool hi;
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "PlayerCar")
		{
			Car_parked._leftbottom = true;
            hi = true;
		}
		else
		{
			Car_parked._leftbottom = false;
		}
	}
}
