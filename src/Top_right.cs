using System;
using UnityEngine;

/// <summary>
/// Corner trigger; the car counts as parked only when all four corners are set.
/// </summary>
[Serializable]
public class Top_right : MonoBehaviour
{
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
			Car_parked._righttop = true;
		}
		else
		{
			// Any other object entering clears this corner's flag.
			Car_parked._righttop = false;
		}
	}
}
