/*
 * Spins the object about its local up axis at rotation_speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class CarRotation : MonoBehaviour {
	public float rotation_speed;
	
	public CarRotation()
	{
		
	}
	
	public virtual void  Start (){
		
	}
	 public virtual void  Update ()
	{
		transform.Rotate(Vector3.up * rotation_speed * Time.deltaTime);
	}
	
}
