/*
 * Applies the static isPaused flag every frame. While paused, and unless a restart or menu click
 * is pending, it sets timeScale to 0 and shows the pause screen. When unpaused, it restores
 * timeScale to 1 and, if the driver back camera mode is on and no overlay is open, brings back the
 * mirror and back camera.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseScript : MonoBehaviour
{
	[NonSerialized]
    public static bool isPaused;
    public GameObject pausescreen;
    public GameObject mirrorframe;
    public GameObject driverbackcamera;

	public virtual void Start()
	{
		isPaused = false;
	}

	public virtual void Update()
	{
		if (isPaused && !PauseMenuScreen.restartClicked)
		{
			Time.timeScale = 0;
			pausescreen.active = true;
			if (Change_camera.driverBackCameraActive)
			{
				driverbackcamera.active = false;
			}
		}
		else if (!isPaused)
		{
			Time.timeScale = 1f;
			pausescreen.active = false;
			if (!Car_parked.isCollided)
			{
				if (Change_camera.driverBackCameraActive)
				{
					mirrorframe.active = true;
				}
				if (Change_camera.driverBackCameraActive)
				{
					driverbackcamera.active = true;
				}
			}
		}
	}
}
