using System;
using UnityEngine;

/// <summary>
/// Receives LevelSelectionManager's ShowLoadingScreen message; the object stays active so Find sees it.
/// </summary>
[Serializable]
public class LoadingScreen : MonoBehaviour
{
	public virtual void ShowLoadingScreen()
	{
		((GUITexture)GetComponent(typeof(GUITexture))).enabled = true;
	}
}
