/*
 * Scales a GUITexture's size to the screen against a 1920x1200 reference. It then keeps the
 * texture positioned every frame by percentage offsets measured from the chosen anchor edges.
 */
using UnityEngine;


[System.Serializable]
public class UI : MonoBehaviour
{
	/// <summary>
	/// Taken from this object's GUITexture in Awake if not already set.
	/// </summary>
	GUITexture texture;
	public float xpercentage;
	public float ypercentage;
	public MUIxAnchor anchorx;
	public MUIyAnchor anchory;	
	public float x;
	public float y;
	public object resolution;
		
	public virtual void Awake ()
	{
		if(texture==null){
		texture =(GUITexture)transform.GetComponent(typeof(GUITexture));
		}
		resolution = new Vector2(Screen.width, Screen.height);
		// Scale factors against the reference. A 960-wide screen gives x = 0.5, so a
		// 200-pixel-wide inset becomes 100.
		x = Screen.width/1920.0F;
		y = Screen.height/1200.0F;
		
		float xLocal = texture.pixelInset.width*x;
		Rect xLocal1 = texture.pixelInset;
		xLocal1.width = xLocal;
		texture.pixelInset = xLocal1;
	
		float yLocal = texture.pixelInset.height*y;	
		Rect yLocal1 = texture.pixelInset;
		yLocal1.height = yLocal;
		texture.pixelInset = yLocal1;
	}
	
	/// <summary>
	/// Position is recomputed each frame from the current screen size, while the size is only
	/// scaled once in Awake.
	/// </summary>
	public virtual void Update () 
	{
		float xLocal = GUIRelative.xPercentFrom(anchorx,Screen.width, xpercentage);
		Rect xLocal1 = texture.pixelInset;
		xLocal1.x = xLocal;
		texture.pixelInset = xLocal1;
		
		float yLocal = GUIRelative.yPercentFrom(anchory,Screen.height, ypercentage);
		Rect yLocal1 = texture.pixelInset;
		yLocal1.y = yLocal;
		texture.pixelInset = yLocal1;
		
		
	}
}
