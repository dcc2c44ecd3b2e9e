/*
 * Aims the object at targetGameObject, turns it -90 degrees about its own Y axis, and copies that
 * rotation to Arrow.
 */
using UnityEngine;

[System.Serializable]
public class DirectionalArrow : MonoBehaviour {
	public GameObject targetGameObject;
	public Transform Arrow;

	// Update is called once per frame
	public virtual void  Update ()
	{
		transform.LookAt(targetGameObject.transform);
		transform.Rotate(new Vector3(0,-90,0));
		Arrow.rotation = transform.rotation;
	}
}
