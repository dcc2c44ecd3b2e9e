/*
 * Stretches this object's GUITexture across the whole screen once, at start.
 */
using UnityEngine;

[System.Serializable]
public class Fullscreen : MonoBehaviour
{
	
	public GUITexture backend_texture;

	public virtual void Start ()
	{
			backend_texture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	public virtual void Update ()
	{
		
	}
}
