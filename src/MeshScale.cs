using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Stretches this object to the orthographic camera's view at the current aspect ratio.
/// </summary>
[Serializable]
public class MeshScale : MonoBehaviour {
    /** Set the camera in the inspector as a "tunable" variable */
    public Camera myCamera;
    
    public virtual void Start () {
        /** Obtains the size of the camera*/
        var cameraHeight = myCamera.orthographicSize * 2;
		
        /** Linear equation to adapt the Screen from one screen size to another.*/
        var cameraWidth = cameraHeight * Screen.width / Screen.height;
        // Depth is kept thin because only width and height need to match the view.
        transform.localScale = new Vector3(cameraWidth, cameraHeight, 0.01f);
    }
}
