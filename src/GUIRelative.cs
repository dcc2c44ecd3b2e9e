/*
 * Turns a fractional offset into a pixel offset for GUITexture placement. The offset is flipped
 * negative when measured from the right or bottom edge, so the same positive percentage moves an
 * element inward from either side.
 */
using System;
using UnityEngine;

[Serializable]
public enum MUIPrecision
{
	Percentage,
	Pixel
}

[Serializable]
public enum MUIxAnchor
{
	Left,
	Right,
	Center
}

[Serializable]
public enum MUIyAnchor
{
	Top,
	Bottom,
	Center
}

public static class GUIRelative
{
	/// <summary>
	/// Example: width 800 and offset 0.1 give 80; with the Right anchor this becomes -80. Left and
	/// Center both keep the positive value.
	/// </summary>
	public static float xPercentFrom ( MUIxAnchor anchor , float width , float percentOffset)
	{
		float xLocal = width * percentOffset;
		if(anchor == MUIxAnchor.Right)
		{			
			xLocal = -xLocal;
		}
		
		return xLocal;
	}

	public static float yPercentFrom ( MUIyAnchor anchor, float height ,float percentOffset)
	{
		float yLocal = height * percentOffset;
		if(anchor == MUIyAnchor.Bottom)
		{			
			yLocal = -yLocal;
		}
		
		return yLocal;
	}	
}
