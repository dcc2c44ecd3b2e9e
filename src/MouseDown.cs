/*
 * Gives a GUITexture button a pressed look by swapping to the tap texture while the mouse or touch
 * is held. It restores the original texture on release and whenever the object is re-enabled.
 */
using UnityEngine;

[System.Serializable]
public class MouseDown : MonoBehaviour
{
	public Texture originalTexture;
	public Texture tapTexture;
	
	public virtual void  OnEnable (){
		((GUITexture)transform.GetComponent(typeof(GUITexture))).texture = originalTexture;
	}
	
	public virtual void  OnMouseDown (){
		((GUITexture)transform.GetComponent(typeof(GUITexture))).texture = tapTexture;
	}
	
	public virtual void  OnMouseUp (){
		((GUITexture)transform.GetComponent(typeof(GUITexture))).texture = originalTexture;
	}
}
