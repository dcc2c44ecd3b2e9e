/*
 * Decides each frame which end-of-level overlay to show. Four trigger scripts set the static
 * corner flags, and once all four are true the level counts as parked: it shows the win or final
 * congratulation screen and advances the saved level in PlayerData. Otherwise, a crash into a
 * Collision-tagged object, then Timer.timeup, then PauseScript.isPaused are checked in that order,
 * each showing its own screen; the first two and the win case also disable Car_Controller. While
 * any overlay is open, the car is frozen, and isCollided tells PauseScript to keep the mirror
 * hidden. The class also owns the audio sources for engine start, crash, music and accelerator
 * hum.
 */
using System;
using UnityEngine;

[Serializable]
public class Car_parked : MonoBehaviour
{
	/// <summary>
	/// Static flags outlive a scene load, which is why Awake resets all four corners.
	/// </summary>
	[NonSerialized]
    public static bool _lefttop;
    [NonSerialized]
    public static bool _leftbottom;
    [NonSerialized]
    public static bool _righttop;
    [NonSerialized]
    public static bool _rightbottom;
    /// <summary>
    /// Reflects the latest contact: true after entering a Collision-tagged object, false after
    /// entering anything else.
    /// </summary>
    public bool _collision;
    [NonSerialized]
    public static bool cameracontrol = true;
    [NonSerialized]
    public static bool isCollided;
    public GameObject winscreen;
    public GameObject losescreen;
    public GameObject timeupscreen;
    public GameObject congscreen;
    public GameObject pausescreen;
    public GameObject control;
    /// <summary>
    /// Build index of the final level; parking there shows congscreen instead of winscreen.
    /// </summary>
    public int last_level = 22;
    public GameObject timer;
    public GameObject MirrorFrame;
    public GameObject DriverBackCamera;
    public GameObject wheelController;

    public AudioSource audio_source, audio_source1, audio_source2, audio_source3;
    public AudioClip car_start, car_crash_clip, BG_clip, Acc;
    public GUITexture _Acc;

    public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
		_lefttop = false;
		_leftbottom = false;
		_righttop = false;
		_rightbottom = false;
        // GameObject.Find skips inactive objects, so both of these must be active in the scene
        // when Awake runs.
        MirrorFrame = GameObject.Find("Mirror_Frame");
        DriverBackCamera = GameObject.Find("Driver_Back_Camera");
    }

	public virtual void Start()
	{
        // Separate sources let the start clip, the crash clip, the looping music and the looping
        // hum play and stop independently.
        audio_source = Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audio_source.clip = car_start;
        audio_source.playOnAwake = false;
        audio_source.volume = 0.7f;
        audio_source1 = Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audio_source1.clip = car_crash_clip;
        audio_source1.playOnAwake = false;
        audio_source2 = Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audio_source2.clip = BG_clip;
        audio_source2.playOnAwake = false;
        audio_source2.loop = true;
        audio_source2.volume = 0.7f;
        audio_source3 = Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audio_source3.clip = Acc;
        audio_source3.playOnAwake = false;
        audio_source3.loop = true;
        // The hum starts silent, and Update raises it only while moveCar is 1 or -1.
        audio_source3.volume = 0;
        control.active = true;
		timer.active = true;
		losescreen.active = false;
		winscreen.active = false;
		timeupscreen.active = false;
		congscreen.active = false;
        MirrorFrame.active = true;
        wheelController.active = true;
		pausescreen.active = false;

        if (LevelSelectionManager.sound == true)
        {
            audio_source.PlayOneShot(car_start);
            audio_source2.Play();
            audio_source3.Play();
        }
	}

	public virtual void Update()
	{
        // Each frame the hum drops by 0.1 and, while driving, rises by 0.15, a net gain of 0.05
        // per frame up to the 0.65 cap.
        audio_source3.volume -= 0.1f;
        if (audio_source3.volume == 0)
            audio_source3.volume = 0;

        if( TouchControl.moveCar == 1 || TouchControl.moveCar == -1 )
		{			
			audio_source3.volume += 0.15f;
            if (audio_source3.volume > 0.65f)
                audio_source3.volume = 0.65f;
        }
		
		// This check comes first, so parking outranks a crash, time-up or pause reported in the
		// same frame.
		if (_leftbottom && _lefttop && _righttop && _rightbottom)
		{
			wheelController.active = false;		
			control.active = false;
			losescreen.active = false;
            timeupscreen.active = false;
            pausescreen.active = false;
			// Application.loadedLevel is the current build index; only last_level (22 by default)
			// shows congscreen.
			if (last_level == Application.loadedLevel)
			{
				congscreen.active = true;
				winscreen.active = false;
			}
			else
			{
				winscreen.active = true;
				congscreen.active = false;
			}
			// Progress is written only when PlayerData.getLevel() equals the current build index;
			// finishing any other level leaves it unchanged.
			LevelManager.current_level = PlayerData.getLevelMode(Application.loadedLevel);	
			if(PlayerData.getLevel() == Application.loadedLevel){
				Debug.Log("Hi value ");
				PlayerData.SetLevel(PlayerData.getCurrentLevel(PlayerData.getCurrentNextLevel(LevelManager.current_level)));
			}
			((Behaviour)GetComponent(typeof(Car_Controller))).enabled = false;
		}
		else if (_collision == true)
		{
			wheelController.active = false;
			control.active = false;
			losescreen.active = true;
			winscreen.active = false;
			timeupscreen.active = false;
            pausescreen.active = false;
            transform.rigidbody.isKinematic = true;
			((Behaviour)GetComponent(typeof(Car_Controller))).enabled = false;
		}
		else if (Timer.timeup)
		{
			wheelController.active = false;
			control.active = false;
			losescreen.active = false;
			winscreen.active = false;
            pausescreen.active = false;
            timeupscreen.active = true;
			((Behaviour)GetComponent(typeof(Car_Controller))).enabled = false;
		}
		else if (PauseScript.isPaused)
		{
			// Pausing hides the controls but keeps Car_Controller enabled, so driving resumes once
			// isPaused is cleared.
			wheelController.active = false;
			control.active = false;
			losescreen.active = false;
			winscreen.active = false;
			timeupscreen.active = false;
			pausescreen.active = true;
		}
		else
		{
			wheelController.active = true;
			control.active = true;
			congscreen.active = false;
			losescreen.active = false;
			winscreen.active = false;
            timeupscreen.active = false;
            // After Restart or Menu is clicked, the pause screen stays up until the scene reloads.
            if (!PauseMenuScreen.restartClicked)
                pausescreen.active = false;
		}
		
		// Any open overlay, pause included, sets isCollided and stops the car; it is cleared again
		// once no overlay is open, so PauseScript can bring the mirror back after a pause.
		if (losescreen.active == true || winscreen.active == true || timeupscreen.active == true || congscreen.active == true || pausescreen.active == true)
		{
            isCollided = true;
            transform.rigidbody.isKinematic = true;
            TouchControl.moveCar = 0;
			cameracontrol = false;
            // Deactivating the timer object stops its Update, so the clock halts while an overlay
            // shows.
            timer.active = false;
			MirrorFrame.active = false;
			DriverBackCamera.active = false;
            audio_source2.Stop();
            audio_source3.Stop();
		}
		else
		{
			cameracontrol = true;
			isCollided = false;
            timer.active = true;
		}
	}

	/// <summary>
	/// Only Collision-tagged contacts count as crashes; contact with anything else afterwards
	/// resets _collision to false.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.tag == "Collision")
        {
	        if(LevelSelectionManager.sound == true){
                audio_source2.Stop();
                audio_source3.Stop();
                // The crash clip is skipped when the win screen is already showing.
                if(!winscreen.active)
                    audio_source1.PlayOneShot(car_crash_clip);
            }
            _collision = true;
        }
		else
		{
			_collision = false;
		}
	}
}
