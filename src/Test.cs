/*
 * Swaps the GUITexture hi to the hello texture and logs a message when a mouse press lands on it.
 */
using System;
using UnityEngine;

[Serializable]
public class Test : MonoBehaviour
{
	public Texture hello;
	public GUITexture hi;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	    if (Input.GetMouseButtonDown(0) && hi.HitTest(Input.mousePosition))
	    {
	        Debug.Log("hhghdh");
	        hi.texture = hello;
	    }

	}
}
