/*
 * Toggles between the scene camera and the pair of driver cameras when the camera_gui button is
 * clicked, and swaps which directional arrow is shown. The active flag of camera_scene decides
 * which way each toggle goes. The static driverBackCameraActive mirrors whether driver view is on,
 * so other scripts can read it.
 */
using UnityEngine;

[System.Serializable]
public class Change_camera : MonoBehaviour {
	public GameObject camera_driver;
	public GameObject camera_driver_back;
	public GameObject camera_scene;
	public GUITexture  camera_gui;
	public GameObject GameDirectionalArrow;
	public GameObject DiverDirectionalArrow;
	public AudioClip audio_clip;

	static Change_camera() {
		driverBackCameraActive = false;
	}

	[System.NonSerialized]
	public static bool driverBackCameraActive;
	
	// Use this for initialization
	public virtual void  Awake ()
	{
		// Each scene load starts in scene view, and resetting the static flag here keeps it from
		// carrying over from a previous scene.
		camera_scene.active = true;
		GameDirectionalArrow.active = true;
		DiverDirectionalArrow.active = false;
		camera_driver.active = false;
		camera_driver_back.active = false;
		driverBackCameraActive = false;
	}
	
	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (Input.GetMouseButtonDown (0) && camera_gui.HitTest (Input.mousePosition)) {
			if (LevelSelectionManager.sound == true)
				audio.PlayOneShot (audio_clip);
			
			if (camera_scene.active == true) {
				camera_driver.active = true;
				GameDirectionalArrow.active = false;
				DiverDirectionalArrow.active = true;
				camera_driver_back.active = true;
				camera_scene.active = false;
				driverBackCameraActive = true;
			} else {
				camera_scene.active = true;
				GameDirectionalArrow.active = true;
				DiverDirectionalArrow.active = false;
				camera_driver.active = false;
				camera_driver_back.active = false;
				driverBackCameraActive = false;
			}
		}
	}
}
