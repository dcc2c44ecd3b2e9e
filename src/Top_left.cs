using System;
using UnityEngine;

/// <summary>
/// One of four corner triggers; the car counts as parked only when all four are set.
/// </summary>
[Serializable]
public class Top_left : MonoBehaviour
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
			Car_parked._lefttop = true;
		}
		else
		{
			// Any other tagged object entering clears the corner, even if the car is still inside.
			Car_parked._lefttop = false;
		}
	}
}
